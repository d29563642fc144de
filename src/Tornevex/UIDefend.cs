/*
 * Runs the defend mode's entry panel, which has a rule tab and a rank tab. OnInit starts a timer
 * whose ticks call CheckIfOpen and CheckRaid. These switch the rule tab between its buttons, a
 * cooldown countdown and an out-of-attempts panel, and enable or disable the raid button. The
 * fight and raid buttons check DefendData before sending a request, and the on_S2C_ methods take
 * the matching S2C messages. A successful start pushes UIDefendFight, a raid reward reply shows
 * the gold as an item tip, and a rank reply fills the player's own entry and the ranking list.
 * _isRaid records which path sent the last request, so the reward reply only shows its tip after a
 * raid.
 */
using cs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using System.Collections.Generic;

namespace Tornevex
{

    public class UIDefend : UIPanel
    {
        /// <summary>
        /// Created by ShowRank the first time the rank tab opens, and null until then.
        /// </summary>
        private ScrollViewAsync _scrollRank;

        /// <summary>
        /// Latest ranking list from the server, indexed by row id in SetRankUnit.
        /// </summary>
        private List<PlayerSimpleInfo> _rankPlayers;

        /// <summary>
        /// Set to true just before ReqRaid and to false before a fight request.
        /// on_S2C_DefendGetFinalReward only updates the UI while it is true.
        /// </summary>
        private bool _isRaid;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Defend/";
            prefab_name = "UIDefend";
        }

        protected override void BindListeners()
        {
            // The tab and raid handlers take BaseEventData through PointerClick triggers, while
            // close and fight use the parameterless overload.
            BindListener("TabPanel/btnActivity", OnBtnRule, EventTriggerType.PointerClick);
            BindListener("TabPanel/btnSocial", OnOBtnRank, EventTriggerType.PointerClick);
            BindListener("btnClose", OnBtnClose);
            BindListener("PanelRule/BtnPanel/Button", OnBtnFight);
            BindListener("PanelRule/BtnPanel/Button2", OnBtnRaid, EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIDefend] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIDefend OnInit]");
            // Triggle is called on the timer that SetTimer returns. ShowRule then opens the rule
            // tab as the default view.
            Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, OnTimer, true).Triggle();
            ShowRule();
        }

        void OnTimer(int times)
        {
            CheckIfOpen(times);
            CheckRaid(times);
        }

        private void CheckIfOpen(int times)
        {
            var cd = Singleton<DefendData>.Instance.GetLeftCDTime();
            // A positive cooldown swaps the button row for the countdown text, which is rewritten
            // on each tick.
            if (cd > 0)
            {
                this.FindObject("PanelRule/BtnPanel").SetActive(false);
                this.FindObject("PanelRule/CdPanel").SetActive(true);
                this.SetTextValue("PanelRule/CdPanel/Text", GameUtils.Sec2HMS(cd));
            }
            else
            {
                this.FindObject("PanelRule/BtnPanel").SetActive(true);
                this.FindObject("PanelRule/CdPanel").SetActive(false);
            }

            // This check runs after the cooldown branch, so having no fights left overrides it:
            // both panels are hidden and TimesShotPanel is shown.
            if (Singleton<DefendData>.Instance.GetFightTimes() <= 0)
            {
                this.FindObject("PanelRule/BtnPanel").SetActive(false);
                this.FindObject("PanelRule/CdPanel").SetActive(false);
                this.FindObject("PanelRule/TimesShotPanel").SetActive(true);
            }
        }

        private void CheckRaid(int times)
        {
            var totalCount = Singleton<DefendData>.Instance.GetRaidCount();
            var leftTime = Singleton<DefendData>.Instance.GetRaidLeftTime();
            // Raiding is possible only when both the raid time left and the raid count are
            // positive. OnBtnRaid checks the same rule again on click.
            var valid = leftTime > 0 && totalCount > 0;
            this.FindComponent<Button>("PanelRule/BtnPanel/Button2").interactable = valid;
        }

        private void OnBtnRule(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            ShowRule();
        }

        private void OnOBtnRank(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            ShowRank();
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelfOnly();
        }

        private void OnBtnFight()
        {
            SoundManager.Instance.PlayOneShot("ui_challenge");
            // With attempts left but a cooldown running, the click only plays the sound and shows
            // no tip.
            if (Singleton<DefendData>.Instance.GetFightTimes() > 0)
            {
                if (Singleton<DefendData>.Instance.GetLeftCDTime() <= 0)
                {
                    _isRaid = false;
                    ReqestFight();
                }
            }
            else
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_NoRobNum"));
            }
        }

        private void OnBtnRaid(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_challenge");
            var totalCount = Singleton<DefendData>.Instance.GetRaidCount();
            var leftTime = Singleton<DefendData>.Instance.GetRaidLeftTime();
            // Validity is recomputed at click time rather than taken from the button state set on
            // the last tick.
            var valid = leftTime > 0 && totalCount > 0;
            if (Singleton<DefendData>.Instance.GetFightTimes() > 0)
            {
                if (valid)
                {
                    var count = Singleton<DefendData>.Instance.GetRaidCount();
                    var gold = Singleton<DefendData>.Instance.GetTotalGold(count);
                    // The tip shows the raid count and the total gold formatted with ToEString(6).
                    // The raid request is sent only from the confirmation callback.
                    var content = Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_RaidGet_Tip", count, gold.ToEString(6));
                    Singleton<PopManager>.Instance.ShowTip(string.Empty, content, result =>
                    {
                        _isRaid = true;
                        ReqRaid();
                    }, null);
                }
                else
                {
                    Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_CanntRaid_Tip"));
                }
            }
            else
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_NoRobNum"));
            }
        }

        private void OnFightEnd(int result)
        {
            // Passed to UIDefendFight as its CallBack in on_S2C_DefendStart. It restores the
            // normal music and closes this panel.
            SoundManager.Instance.PlayMusic("bgm_normal", 1);
            CloseSelfOnly();
        }

        private void ShowRule()
        {
            this.FindObject("PanelRule").SetActive(true);
            this.FindObject("PanelRank").SetActive(false);
        }

        private void ShowRank()
        {
            this.FindObject("PanelRule").SetActive(false);
            this.FindObject("PanelRank").SetActive(true);
            // The list is built only once, but every opening of the tab still requests fresh rank
            // data.
            if (_scrollRank == null)
                InitRankList();
            ReqestRankInfo();
        }

        private void InitRankList()
        {
            var scrollObj = this.FindObject("PanelRank/List");
            _scrollRank = scrollObj.AddComponent<ScrollViewAsync>();
            _scrollRank.SetCols(1);
            _scrollRank.SetDatas();
            _scrollRank.SetProfab((GameObject)GameUtils.LoadObject("UI/Defend/", "DefendRankUnit"));
            _scrollRank.SetHandler(SetRankUnit);
        }

        private void SetRankUnit(GameObject unit, object id)
        {
            // The id is used as an index into _rankPlayers. ShowRankList starts the data range at
            // 0 so that ids line up with list positions.
            var info = _rankPlayers[System.Convert.ToInt32(id)];
            SetImage(unit, "Panel_4/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
            SetImage(unit, "Panel_4/ImgPet", Pet_info.Get(info.partner_id).icon);
            SetTextValue(unit, "Panel_4/TxtName", info.name);
            SetTextValue(unit, "Panel_4/TxtMonster", info.value);
            SetTextValue(unit, "Panel_4/TxtRank", info.rank);
        }

        private void ShowMyRank(int score, int rank)
        {
            SetTextValue("PanelRank/MyRankings/TxtRank", rank);
            SetTextValue("PanelRank/MyRankings/TxtMonster", score);
            SetTextValue("PanelRank/MyRankings/TxtName", Singleton<PlayerData>.Instance.GetName());
            SetImage("PanelRank/MyRankings/ImgFashion/Image", Fashion_info.Get(Singleton<FashionData>.Instance.GetCurFashionId(), false).icon);
            SetImage("PanelRank/MyRankings/ImgPet", Pet_info.Get(Singleton<PetData>.Instance.GetCurPartnerId()).icon);
        }

        private void ShowRankList(List<PlayerSimpleInfo> players)
        {
            // Old rows are cleared before the new list and the range 0 to players.Count are set.
            // This keeps row ids in step with indexes into _rankPlayers.
            _scrollRank.RemoveAll();
            _rankPlayers = players;
            _scrollRank.SetDatas(0, players.Count);
        }


        private void ReqestRankInfo()
        {
            // Every request from this panel carries NetManager's oseq and time.
            var req = new C2S_DefendRank()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            Singleton<NetManager>.Instance.Send(req);
        }

        public void on_S2C_DefendRank(S2C_DefendRank data)
        {
            ShowMyRank(data.score, data.rank);
            ShowRankList(data.list);
        }

        private void ReqestFight()
        {
            var req = new C2S_DefendStart()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            Singleton<NetManager>.Instance.Send(req);
            // The waiting indicator stays up until on_S2C_DefendStart closes it.
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        private void ReqRaid()
        {
            // Gold is added locally before the request is built. As a result, t_gold sends a
            // balance that already includes the raid reward, along with the raid wave and raid
            // count.
            var totalCount = Singleton<DefendData>.Instance.GetRaidCount();
            var gold = Singleton<DefendData>.Instance.GetTotalGold(totalCount);
            Singleton<MoneyData>.Instance.AddGold(gold);
            Debuger.Log("坚守阵地结束结算金币" + gold.ToEString(6));
            var req = new C2S_DefendGetFinalReward()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = Singleton<DefendData>.Instance.GetRaidWave(),
                total = Singleton<DefendData>.Instance.GetRaidCount(),
                t_gold = Singleton<MoneyData>.Instance.GetGold().ToEString(6),
            };
            Singleton<NetManager>.Instance.Send(req);
        }

        public void on_S2C_DefendStart(S2C_DefendStart data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // Only a ret of 0 opens the fight. Any other value just closes the waiting indicator.
            if (data.ret == 0)
            {
                GlobalVar.LayerUI.PushPanel<UIDefendFight>(new UIDefendFight.CallBack(OnFightEnd));
                SoundManager.Instance.PlayMusic("bgm_fight_td", 1);
            }
        }

        public void on_S2C_DefendGetFinalReward(S2C_DefendGetFinalReward data)
        {
            // Does nothing unless the last request from this panel was a raid and ret is 0.
            if (_isRaid && data.ret == 0)
            {
                var totalCount = Singleton<DefendData>.Instance.GetRaidCount();
                var gold = Singleton<DefendData>.Instance.GetTotalGold(totalCount);
                var petList = new List<ItemDetailInfo>();
                // The gold is recomputed from DefendData and wrapped as a single item detail for
                // ShowItemsTip. CheckIfOpen(0) then updates the rule tab at once instead of
                // waiting for the next tick.
                var petInfo = ItemUtils.GetItemDetailInfo(1, 90002, gold.ToString());
                petList.Add(petInfo);
                Singleton<PopManager>.Instance.ShowItemsTip(petList, null);
                CheckIfOpen(0);
            }
        }

    }
}
