/*
 * Drives one fighter's PVP panel. The constructor sets up a buff scroll list and records the size
 * of the primary hp bar. SetServerInfo stores the server role data, converts it into pvpRoleInfo,
 * and fills in the name and up to five card slots. During a fight, ShowHp1 sets the primary bar's
 * width in proportion to remaining hp, and TweenHp2 animates the secondary bar toward that width
 * so it drains behind it. EffectCards pulses each triggered card and appends its skill to the buff
 * list. SetServerInfo must run before any member that reads _serverRoleInfo or pvpRoleInfo.
 */
using cs;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class PVPObject
    {
        /// <summary>
        /// Server role data; card slot order and card lookups both follow the order of its
        /// cardSimpleInfo list.
        /// </summary>
        private FightRoleInfo _serverRoleInfo;

        public PVPRoleInfo pvpRoleInfo;
        public bool isFightAttacker;

        /// <summary>
        /// Only tested for null in TweenHp2 to decide whether to cancel running tweens on hp2; it
        /// is never cleared afterwards.
        /// </summary>
        private LTDescr _hp2Tweener;

        private GameObject ui;
        private ScrollViewAsync buffList;                          // buff列表
        /// <summary>
        /// Read once from hp1's rect at construction and used as the 100% width in ShowHp1, so it
        /// is the full length only if hp1 is at full size at that moment.
        /// </summary>
        private float _hpBarWidth; // 血量条长度
        private float _hpBarHeight; // 血量条高度

        [DoNotToLua]
        public PVPObject(GameObject ui)
        {
            this.ui = ui;

            GameObject goBuffList = UIPanel.FindObject(this.ui, "buffList");
            // Single-row list built from the UnitBuff prefab; each item is a skill id drawn by
            // SetBuffUnit, and SetDatas is called with no data.
            this.buffList = goBuffList.AddComponent<ScrollViewAsync>();
            this.buffList.SetRows(1);
            this.buffList.SetProfab((GameObject)GameUtils.LoadObject("UI/PVPFight/", "UnitBuff"));
            this.buffList.SetHandler(SetBuffUnit);
            this.buffList.SetDatas();

            _hpBarWidth = UIPanel.FindObject( ui, "panelInfo/hp1").transform.GetComponent<RectTransform>().rect.width;
            _hpBarHeight = UIPanel.FindObject( ui, "panelInfo/hp1").transform.GetComponent<RectTransform>().rect.height;
        }
        public bool isMe
        {
            // Compares the server player id with the local player's id; PVPRecord uses this to
            // choose message colors.
            get { return _serverRoleInfo.playerInfo.id == Singleton<PlayerData>.Instance.GetId(); }
        }

        public long hpMax
        {
            // Reads the HP attribute of the converted role info, so it needs SetServerInfo to have
            // run.
            get { return pvpRoleInfo.attribute.Get( PVP_ATTRIBUTE_TYPE.HP); }
        }

        public string name
        {
            get { return _serverRoleInfo.playerInfo.name; }
        }

        [DoNotToLua]
        public void SetServerInfo(FightRoleInfo serverRoleInfo)
        {
            _serverRoleInfo = serverRoleInfo;
            // _serverRoleInfo is assigned first because ShowName and ShowCards read it rather than
            // pvpRoleInfo.
            pvpRoleInfo = Singleton<PlayerData>.Instance.ServerFightInfo2PVPRoleInfo(serverRoleInfo);

            ShowName();
            ShowCards();
        }

        /// <summary>
        /// A null id hides the slot. On first use the slot gets a BigIconCardUtil with cardId set;
        /// later calls Refresh the existing component so a reused slot switches cards.
        /// isUseMyCardData is cleared so the level and talent passed in are what is shown.
        /// </summary>
        private void SetCardUnit( GameObject unit, object id, int level, int talent)
        {
            if (id != null)
            {
                unit.SetActive(true);

                Card_info card_info = Card_info.Get(id);
                BigIconCardUtil icon = unit.GetComponent<BigIconCardUtil>();
                if (icon == null)
                {
                    icon = unit.AddComponent<BigIconCardUtil>();
                    icon.cardId = (int)id;
                }
                else
                {
                    icon.Refresh((int)id);
                }

                icon.isUseMyCardData = false;
                icon.SetLevel(level);
                icon.SetTalent(talent);
            }
            else
            {
                unit.SetActive(false);
            }
        }

        private void SetBuffUnit( GameObject unit, object skillId)
        {
            // The boxed skill id is unboxed as int and its configured icon is put on the imgIcon
            // child.
            CardSkill_info skill_info = CardSkill_info.Get((int)skillId);
            string icon = skill_info.icon;

            UIPanel.SetImage(unit, "imgIcon", icon);
        }

        [DoNotToLua]
        private CardSimpleInfo GetCardSimpleInfo(object cardId)
        {
            foreach (var item in this._serverRoleInfo.cardSimpleInfo)
            {
                if (item.id == (int)cardId)
                {
                    return item;
                }
            }
            return null;
        }

        public void ShowName()
        {
            UIPanel.SetTextValue(this.ui, "panelInfo/txtName", this._serverRoleInfo.playerInfo.name);
        }

        // 设置血量条长度
        public void SetHpBarPercent(float width, int hpBarIndex)
        {
            // Index 1 resizes hp1 and any other value resizes hp2; both keep hp1's measured
            // height.
            if (hpBarIndex == 1)
                UIPanel.FindObject(ui, "panelInfo/hp1").transform.GetComponent<RectTransform>().sizeDelta = new Vector2(width, _hpBarHeight);
            else
                UIPanel.FindObject(ui, "panelInfo/hp2").transform.GetComponent<RectTransform>().sizeDelta = new Vector2(width, _hpBarHeight);
        }

        // 设置主血量条长度
        public void ShowHp1(float leftHp)
        {
            Debuger.LogFormat("[调试日志][血量变化][{2}]{0}/{1}", leftHp, hpMax, this.pvpRoleInfo.name);
            // The width scales linearly with hp. For example, 250 of 1000 hp on a 400-wide bar
            // gives a width of 100.
            this.SetHpBarPercent(leftHp / hpMax * _hpBarWidth, 1);
        }

        // 生成副血量条缓降动画
        public void TweenHp2( float time = 100)
        {
            // Cancels tweens on hp2 before starting a new one so two animations don't set the
            // width at once. Then it tweens from hp2's current width to hp1's current width over
            // time, so call it after ShowHp1 has set the target.
            var go = UIPanel.FindObject(this.ui, "panelInfo/hp2");
            if (this._hp2Tweener != null)
            {
                LeanTween.cancel(go);
            }

            float _barWidthNow = UIPanel.FindObject( ui, "panelInfo/hp2").transform.GetComponent<RectTransform>().sizeDelta.x;
            float _barWidthLast = UIPanel.FindObject( ui, "panelInfo/hp1").transform.GetComponent<RectTransform>().sizeDelta.x;
            this._hp2Tweener = LeanTween.value(go, this.updateHp2, _barWidthNow, _barWidthLast, time);
        }

        // 更新副血量条数值
        private void updateHp2(float valWidth, float ratio)
        {
            this.SetHpBarPercent(valWidth, 2);
        }

        /// <summary>
        /// 显示全部卡牌
        /// </summary>
        public void ShowCards()
        {
            // All five slots are hidden first so that slots past the card count stay hidden. The
            // second loop then fills slot i+1 from cardSimpleInfo[i].
            for (int cardSlotIndex = 0; cardSlotIndex < 5; cardSlotIndex++)
            {
                GameObject cardUnit = UIPanel.FindObject( this.ui, "cardList/TeamCardUnit" + (cardSlotIndex + 1) + "/UnitCard");
                cardUnit.SetActive(false);
            }
            for (int cardSlotIndex = 0; cardSlotIndex < this._serverRoleInfo.cardSimpleInfo.Count; cardSlotIndex++)
            {
                Debuger.LogFormat("[调试日志][卡牌信息][{0}]拥有卡牌{1}", this._serverRoleInfo.playerInfo.name, this._serverRoleInfo.cardSimpleInfo[cardSlotIndex].id);
                GameObject cardUnit = UIPanel.FindObject( this.ui, "cardList/TeamCardUnit" + (cardSlotIndex + 1) + "/UnitCard");
                this.SetCardUnit(cardUnit, this._serverRoleInfo.cardSimpleInfo[cardSlotIndex].id, this._serverRoleInfo.cardSimpleInfo[cardSlotIndex].level, this._serverRoleInfo.cardSimpleInfo[cardSlotIndex].talent);
            }
        }

        /// <summary>
        /// 卡牌体现效果
        /// </summary>
        /// <param name="cards">卡牌列表</param>
        [DoNotToLua]
        public void EffectCards(System.Collections.ArrayList cards)
        {
            if (null == cards)
                return;
            // Each entry is cast to Card_info.
            foreach (Card_info card in cards)
            {
                Debuger.LogFormat("[调试日志][卡牌触发][{0}]卡牌{1}", this._serverRoleInfo.playerInfo.name, card.id);
                // 卡牌变大变小效果, 遮挡关系(必要)
                GameObject cardUnit = this.GetCardUnitById(card.id);
                RectTransform rTran = cardUnit.GetComponent<RectTransform>();
                // The slot's sibling index and scale are saved so both can be restored. It is
                // moved to index 0 while enlarged.
                int oldIndex = cardUnit.transform.GetSiblingIndex();
                float win = cardUnit.GetComponent<RectTransform>().localScale.x;
                float hin = cardUnit.GetComponent<RectTransform>().localScale.y;
                cardUnit.transform.SetSiblingIndex(0);
                // Grows to twice the saved scale over 0.2 with a bounce ease. On completion it
                // restores the sibling index and tweens back to the saved scale over another 0.2.
                LeanTween.scale(cardUnit, new Vector2(win, hin) * 2, 0.2f).setEase(LeanTweenType.easeOutBounce).setOnComplete(() => {
                    cardUnit.transform.SetSiblingIndex(oldIndex);
                    LeanTween.scale(cardUnit, new Vector2(win, hin), 0.2f).setEase(LeanTweenType.easeOutBounce);
                });

                var skill_info = CardSkill_info.Get(card.skill_id);
                // Each trigger appends the skill again, so repeated triggers add repeated buff
                // icons.
                this.AddBuff(skill_info.id);
            }
        }

        /// <summary>
        /// 获取卡牌UI
        /// 关键, 显示位置是根据卡牌的数量依次从1开始显示的
        /// </summary>
        /// <param name="id">卡牌id</param>
        [DoNotToLua]
        private GameObject GetCardUnitById(int id)
        {
            // Slot number is the 1-based position of the first card with this id. For example, a
            // match at i = 2 gives TeamCardUnit3. If no card matches, it falls back to slot 1.
            int index = 1;
            for(int i=0; i<this._serverRoleInfo.cardSimpleInfo.Count; i++)
            {
                if(id == this._serverRoleInfo.cardSimpleInfo[i].id)
                {
                    index = i + 1;
                    break;
                }
            }
            return UIPanel.FindObject( this.ui, "cardList/TeamCardUnit" + index + "/UnitCard");
        }

        /// <summary>
        /// 添加Buff效果
        /// </summary>
        private void AddBuff(int skillId)
        {
            // Appends to the buff list, which renders the entry through SetBuffUnit.
            this.buffList.Add(skillId);
        }
    }
}
