/*
 * An opponent detail panel shared by arena, altar, mine and card-instance challenges. OnInit
 * stores the fight type, the opponent's details, a result callback and an extra integer, then
 * fills in stats, a 3D role model and up to five team cards. The fight button checks that the
 * player's own team for that fight type is not empty, then sends the request message for that type
 * and shows the waiting indicator. When the replay arrives, on_S2C_CardFightReplay hands it and
 * the stored callback to a UIPVPFight panel and closes this one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;

namespace Tornevex
{
    public class UIOppDetail : UIPanel
    {
        private EM_FightType _fightType; // 竞技场,a据点，b据点，c据点，地图战，副本
        private cs.PlayerDetailInfo _detailInfo; 
        /// <summary>
        /// Read as the mine id for MINE fights and as the card id for CARD_FB fights; for ARENA a
        /// value of 0 hides the team and fight buttons.
        /// </summary>
        private int _ext; //_mapId   _npcId
        /// <summary>
        /// Kept only to be passed on to UIPVPFight once the replay arrives.
        /// </summary>
        private UIPVPFight.CallBack _callback = null;

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Common/";
            this.prefab_name = "UIOppDetail";
        }
        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
            this.BindListener("Panel/ButtonReplace", OnBtnTeam);
            this.BindListener("Panel/ButtonFight", OnBtnFight);
        }
        protected override void OnStart()
        {
            Debuger.Log("[UIOppDetail] OnStart");
        }

        /// <summary>
        /// 暂且所有的几个挑战面板都用这个打开
        /// </summary>
        /// <param name="fightType"></param>
        /// <param name="detailInfo"></param>
        /// <param name="callback"></param>
        /// <param name="ext"></param>
        public virtual void OnInit(EM_FightType fightType, cs.PlayerDetailInfo detailInfo, UIPVPFight.CallBack callback, int ext)
        {
            // detailInfo is dereferenced here, so a null argument fails before any state is
            // stored.
            Debuger.Log("[UIOppDetail OnInit]fightType:" + fightType + ", playerId:" + detailInfo.id);

            _detailInfo = detailInfo;
            _fightType = fightType;
            _ext = ext;
            _callback = callback;
            // Only the arena with ext 0 hides the two buttons; every other case leaves them as the
            // prefab has them.
            if(fightType == EM_FightType.ARENA)
            {
                if(_ext == 0)	// 如果ext为0，则是进入此面板
                {
                    FindObject("Panel/ButtonReplace").SetActive(false);
                    FindObject("Panel/ButtonFight").SetActive(false);
                }               
            }
            
            // Runs after the fields are set, because SetCardUnit reads _detailInfo.
            Show(detailInfo);
        }

        private void Show(cs.PlayerDetailInfo detailInfo)
        {
            ShowPlayerDetail(detailInfo);
            ShowCard(detailInfo);
        }
        
        private void ShowPlayerDetail(cs.PlayerDetailInfo detailInfo)
        {
            SetTextValue("txtFight", detailInfo.fight_value);
            SetTextValue("txtGate", detailInfo.max_level);
            SetTextValue("txtJJC", detailInfo.rank);
            SetTextValue("txt_name", Singleton<LangData>.Instance.GetServerLang(detailInfo.name));
            ModelRole roleModel = FindObject("RawImage_role").GetComponent<ModelRole>();
            // The head model and the wing model both come from the same fashion entry, one from
            // m3d and one from weapon_m3d.
            string headModel = Fashion_info.Get((int)detailInfo.fashion_id).m3d;
            string wepoenModel = Weapon_info.Get(detailInfo.weapon_advance_level).m3d;
            string wingModel = Fashion_info.Get(detailInfo.fashion_id).weapon_m3d;
            string shouhuModel = ""; //目前没有宠物模型
            string mountModel = "";
            // A horse level of 0 or below means no mount, so mountModel stays an empty string and
            // Horse_info is not queried.
            if(detailInfo.horse_advance_level > 0)
            {
                mountModel = Horse_info.Get(detailInfo.horse_advance_level).m3d;
            }       
            roleModel.SetUp(10, 1, headModel, wepoenModel, wingModel, mountModel, shouhuModel, true, null);
        }

        private void ShowCard(cs.PlayerDetailInfo detailInfo)
        {
            // All five slots are hidden first, so slots past the card count stay hidden; with 3
            // cards, slots 1 to 3 are shown and 4 and 5 remain off.
            for (int i = 0; i < 5; i++)
            {
                FindObject("team/TeamCardUnit" + (i+1) + "/UnitCard").SetActive(false);
            }

            // Slot names are 1-based while card_list is 0-based, so card i goes into
            // TeamCardUnit(i+1).
            for (int i = 0; i < detailInfo.card_list.Count; i++)
            {
                FindObject("team/TeamCardUnit" + (i+1) + "/UnitCard").SetActive(true);
                SetCardUnit(FindObject("team/TeamCardUnit" + (i+1) + "/UnitCard"), i);
            }
        }
        
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelfOnly();
        }

        private void OnBtnTeam()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Opens team editing for the same fight type, so the team that OnBtnFight checks is
            // the one edited here.
            PushPanel<UITeamEdit>(_fightType, null, 0, false);
        }
        
        /// <summary>
        /////挑战
        /// </summary>
        private void OnBtnFight()
        {
            // Stops the challenge with a floating tip when the player's team for this fight type
            // has no cards; no message is sent in that case.
            if (Singleton<CardData>.Instance.GetTeam(_fightType).Count == 0)
            {
                SoundManager.Instance.PlayOneShot("ui_common_click");
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Team_Empty_Tip"));
                return;
            }

            SoundManager.Instance.PlayOneShot("ui_challenge");
            //其他暂时未实现
            switch (_fightType)
            {
                // The three altar cases build the same C2S_AltarRob message and differ only in
                // em_altarType: 1 for gold, 2 for soul and 3 for sun.
                case EM_FightType.ALTAR_GOLD:
                    C2S_AltarRob get_altar_gold_fight = new C2S_AltarRob();
                    get_altar_gold_fight.oseq = NetManager.Instance.oseq;
                    get_altar_gold_fight.tm = NetManager.Instance.time;
                    get_altar_gold_fight.em_altarType = (sbyte)1;
                    get_altar_gold_fight.player_id = this._detailInfo.id;
                    Singleton<NetManager>.Instance.Send<cs.C2S_AltarRob>(get_altar_gold_fight);      //发送取回财富请求
                    Singleton<PopManager>.Instance.ShowWaiting();
                    break;
                case EM_FightType.ALTAR_SOUL:
                    C2S_AltarRob get_altar_soul_fight = new C2S_AltarRob();
                    get_altar_soul_fight.oseq = NetManager.Instance.oseq;
                    get_altar_soul_fight.tm = NetManager.Instance.time;
                    get_altar_soul_fight.em_altarType = (sbyte)2;
                    get_altar_soul_fight.player_id = this._detailInfo.id;
                    Singleton<NetManager>.Instance.Send<cs.C2S_AltarRob>(get_altar_soul_fight);      //发送取回财富请求
                    Singleton<PopManager>.Instance.ShowWaiting();
                    break;
                case EM_FightType.ALTAR_SUN:
                    C2S_AltarRob get_altar_nuclear_fight = new C2S_AltarRob();
                    get_altar_nuclear_fight.oseq = NetManager.Instance.oseq;
                    get_altar_nuclear_fight.tm = NetManager.Instance.time;
                    get_altar_nuclear_fight.em_altarType = (sbyte)3;
                    get_altar_nuclear_fight.player_id = this._detailInfo.id;
                    Singleton<NetManager>.Instance.Send<cs.C2S_AltarRob>(get_altar_nuclear_fight);      //发送取回财富请求
                    Singleton<PopManager>.Instance.ShowWaiting();
                    break;
                // The arena goes through three steps: with challenges left it sends at once; with
                // purchasable times left ResetTimes gets SendArenaPk to run afterwards, and no
                // waiting indicator is shown on that path; with neither it shows the no-challenges
                // tip.
                case EM_FightType.ARENA:
                    if (Singleton<ArenaData>.Instance.fightTimes > 0)
                    {
                        SendArenaPk();
                        Singleton<PopManager>.Instance.ShowWaiting();
                        return;
                    }

                    // 挑战次数
                    if (Singleton<ArenaData>.Instance.GetBuyTimes() > 0)
                    {
                        Singleton<ArenaData>.Instance.ResetTimes(SendArenaPk);
                        return;
                    }
                    Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("retcode_lang_info_lang_1108"));//没有挑战次数
                    break;
                case EM_FightType.MINE:
                    cs.C2S_MineAttack mine_fight = new cs.C2S_MineAttack();
                    mine_fight.oseq = NetManager.Instance.oseq;
                    mine_fight.tm = NetManager.Instance.time;
                    // For mines, _ext is sent as the mine id.
                    mine_fight.mine_id = _ext;
                    mine_fight.player_id = this._detailInfo.id;
                    Singleton<NetManager>.Instance.Send<cs.C2S_MineAttack>(mine_fight);
                    Singleton<PopManager>.Instance.ShowWaiting();
                    break;
                case EM_FightType.CARD_FB:
                    int mt_id = Card_info.Get(_ext).mt_id;
                    C2S_CardFBFight msg = new C2S_CardFBFight();
                    msg.oseq = NetManager.Instance.oseq;
                    msg.tm = NetManager.Instance.time;
                    // For card-instance fights, _ext is sent as the card id.
                    msg.card_id = _ext;
                    NetManager.Instance.Send<C2S_CardFBFight>(msg);
                    Singleton<PopManager>.Instance.ShowWaiting();
                    break;
                    
            }
        }
        
        /// <summary>
        /// index arrives as object and is cast to int, so it must be a boxed int that lies within
        /// card_list.
        /// </summary>
        void SetCardUnit(GameObject unit, object index)
        {
            CardSimpleInfo key = _detailInfo.card_list[(int)index];
            // Adds a new BigIconCardUtil to the slot on every call rather than reusing one that
            // exists.
            BigIconCardUtil item = unit.AddComponent<BigIconCardUtil>();
            item.cardId = key.id;
            item.SetLevel(key.level);
            item.SetTalent(key.talent);
        }

        void SendArenaPk()
        {
            var arenapk = new cs.C2S_ArenaPK();
            arenapk.oseq = Singleton<NetManager>.Instance.oseq;
            arenapk.tm = Singleton<NetManager>.Instance.time;
            // The arena request carries the opponent's rank as well as the id.
            arenapk.rank = _detailInfo.rank;
            arenapk.player_id = _detailInfo.id;
            Singleton<NetManager>.Instance.Send<cs.C2S_ArenaPK>(arenapk);
        }

        /// <summary>
        /// Reply handler for a challenge: it closes the waiting indicator opened by OnBtnFight,
        /// opens the fight replay with the stored callback, then closes this panel through
        /// OnBtnClose, which also plays the close sound.
        /// </summary>
        public void on_S2C_CardFightReplay(cs.S2C_CardFightReplay data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            cs.FightLogDetailInfo detailInfo = data.fightLogDetailInfo;
            GlobalVar.LayerUI.PushPanel<UIPVPFight>(detailInfo, this._callback);
            OnBtnClose();
        }
    }
}
