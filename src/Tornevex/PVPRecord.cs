/*
 * Keeps a scrolling combat log. Every message goes through _AddRecord, which stores text and color
 * in _records under a sequential key and pushes only that key into the scroll list; SetRecordUnit
 * then looks the key up to draw the row. RecordRound writes a round header, the attack result, and
 * then card and buff lines for attacker and defender. Lines are colored green for the local
 * player, red for the opponent and blue for info. Text comes from LangData templates filled with
 * string.Format.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    /// <summary>
    /// 记录
    /// 管理PVP的记录信息, 主要记录战斗过程中的信息
    /// </summary>
    public class PVPRecord
    {
        /// <summary>
        /// The default color matches _colorInfo, but _AddRecord always overwrites it.
        /// </summary>
        private class Record
        {
            public string msg;
            public Color color;

            public Record()
            {
                this.color = new Color(0x17 / 255.0f, 0x46 / 255.0f, 0x95 / 255.0f);
            }
        }

        private GameObject _ui;
        private ScrollViewAsync _recordList; // 记录列表
        private Dictionary<int, Record> _records; // 记录数据集
        /// <summary>
        /// Post-incremented in RecordRound, so the first header shows 1 and the counter moves to 2.
        /// </summary>
        private int _round = 1; //回合

        /// <summary>
        /// 构造
        /// </summary>
        public PVPRecord( GameObject ui)
        {
            this._ui = ui;
            this._records = new Dictionary<int, Record>();

            // 初始化记录界面
            GameObject goRecordList = UIPanel.FindObject(this._ui, "recordList");
            // Single-column list built from the UnitRecord prefab; each item is an int key into
            // _records.
            this._recordList = goRecordList.AddComponent<ScrollViewAsync>();
            this._recordList.SetCols(1);
            this._recordList.SetProfab((GameObject)GameUtils.LoadObject("UI/PVPFight/", "UnitRecord"));
            this._recordList.SetHandler(SetRecordUnit);
            this._recordList.SetDatas();
        }

        private Color _colorMe
        {
            get { return new Color(0x08 / 255.0f, 0x96 / 255.0f, 0x08 / 255.0f); }
        }

        private Color _colorEnemy
        {
            get { return new Color(0xb7 / 255.0f, 0x18/ 255.0f, 0x27 / 255.0f); }
        }

        private Color _colorInfo
        {
            get { return new Color(0x17 / 255.0f, 0x46 / 255.0f, 0x95 / 255.0f); }
        }

        /// <summary>
        /// 设置记录界面的信息, 根据key从records中获取具体的对象
        /// </summary>
        private void SetRecordUnit( GameObject unit, object key)
        {
            // Keys reaching here were pushed by _AddRecord at the same moment the matching entry
            // was stored.
            var record = this._records[(int)key];

            UIPanel.SetTextValue(unit, "txtMsg", record.msg);
            
            UIPanel.FindComponent<Text>(unit, "txtMsg").color = record.color;
        }
        
        public void RecordMsg(string msg)
        {
            // Without a color, messages are drawn in black.
            _AddRecord(msg, Color.black);
        }

        public void RecordMsg(string msg, Color color)
        {
            _AddRecord(msg, color);
        }

        [DoNotToLua]
        public void RecordRound(PVPObject roundAttacker, PVPObject roundDefender, PVPRoundInfo roundInfo)
        {
            string msg = Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_RoundStart");
            // The round template fills its {0} slot with the current round number.
            msg = string.Format(msg, this._round++);
            _AddRecord(msg, _colorInfo);
            this._RecordHurt(roundAttacker, roundDefender, roundInfo);
            // The attacker's cards come from cards and the defender's from defencer_cards. Names
            // are swapped so oppName is always the other side, and each line is colored by its
            // owner's isMe.
            this._RecordCard(roundAttacker.name, roundDefender.name, roundInfo.cards, roundAttacker.isMe);
            this._RecordCard(roundDefender.name, roundAttacker.name, roundInfo.defencer_cards, roundDefender.isMe);
        }

        [DoNotToLua]
        private void _RecordHurt(PVPObject roundAttacker, PVPObject roundDefender, PVPRoundInfo roundInfo)
        {
            // The whole attack line takes the attacker's color.
            Color color = roundAttacker.isMe ? this._colorMe : this._colorEnemy;

            string msg = string.Empty;
            msg += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_Attack"), roundAttacker.name, roundDefender.name);

            // A miss takes precedence over a crit, so a round flagged as both only gets the miss
            // text. The hurt check is separate: a miss with zero hurt gets both the miss and
            // no-hurt phrases.
            if (roundInfo.is_miss)
            {
                msg += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_AttackMiss"));
            }
            else if (roundInfo.is_crit)
            {
                msg += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_AttackCrit"));
            }
            
            if (roundInfo.hurt > 0)
            {
                msg += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_AttackHurt"), roundInfo.hurt);
            }
            else
            {
                msg += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_NoHurt"));
            }

            this._AddRecord(msg, color);
        }

        [DoNotToLua]
        private void _RecordCard(string cardOwnerName, string oppName, ArrayList cards, bool isMe)
        {
            if (null == cards)
                return;

            Color color = isMe ? this._colorMe : this._colorEnemy;
            foreach(Card_info card in cards)
            {
                var skill_info = CardSkill_info.Get(card.skill_id);

                string strCard = string.Empty;
                strCard += string.Format("[{0}]", cardOwnerName);
                // Card and skill display names are looked up by the keys card_info_name_ plus the
                // card id and card_skill_info_name_ plus the skill id.
                strCard += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_CardUseSkill"), Singleton<LangData>.Instance.Get("card_info_name_" + card.id), Singleton<LangData>.Instance.Get("card_skill_info_name_" + skill_info.id));
                this._AddRecord(strCard, color);

                string strSkillInfo = string.Empty;
                // All buffs of a skill are concatenated into one line. Target 1 names the card
                // owner and any other value names the opponent. The value is divided by 100 and
                // negatives are flipped, so -1500 reads as a decrease of 15, and zero goes to the
                // decrease branch.
                foreach(CardSkillBuff skillBuff in skill_info.t_buffs)
                {
                    string strAttr = Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_AttrName_" + (int)skillBuff.attrType);
                    if(skillBuff.attrValue > 0)
                    {
                        strSkillInfo += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_AttrUp"), skillBuff.target == 1 ? cardOwnerName : oppName, strAttr, skillBuff.attrValue / 100);
                    }
                    else
                    {
                        strSkillInfo += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_AttrDown"), skillBuff.target == 1 ? cardOwnerName : oppName, strAttr, (-skillBuff.attrValue) / 100);
                    }
                }
                // Added even when the skill has no buffs, which gives an empty row.
                this._AddRecord(strSkillInfo, color);
            }
        }
        /// <summary>
        /// 添加记录
        /// </summary>
        private void _AddRecord(string msg, Color color)
        {
            // Entries are never removed, so using the count as the key yields 0, 1, 2 and so on
            // without collisions.
            int key = this._records.Count;

            Record r = new Record();
            r.msg = msg;
            r.color = color;

            this._records.Add( key, r);
            this._recordList.Add( key);
            // Scrolls after every add so the newest line stays visible.
            this._recordList.ScrollToBottom();

            Debuger.Log("[日志]" + msg);
        }
    }
}
