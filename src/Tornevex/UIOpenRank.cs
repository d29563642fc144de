/*
 * Shows the open-server rank holiday as a scrolling list with a countdown. OnInit does one of two
 * things: it requests the ranking from the server and shows a waiting popup, or it rebuilds the
 * list from the cached rankInfo. The reply handler sorts the entries by rank ascending, caches
 * them and calls FillRank. FillRank attaches a ScrollViewAsync whose creator picks a row template
 * by position and whose handler fills each row from rankInfo and HolidayServerRank_info. A timer
 * started in OnStart calls OnTimer, which refreshes the remaining-time text and closes the panel
 * once the time left reaches zero or below.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIOpenRank : UIPanel
    {
        /// <summary>
        /// Added to the HolidayList object each time FillRank runs with a non-empty list.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Null until the first server reply. Once set, later OnInit calls reuse it instead of
        /// sending a new request. It is kept sorted by rank ascending, so FillRankUnit reads the
        /// entry for row id at index id - 1.
        /// </summary>
        private List<PlayerSimpleInfo> rankInfo;
        private Timer _timer;
        /// <summary>
        /// Row templates are loaded once in the constructor. rUnitH comes from OpenRankUnit and
        /// serves rows 1 to 3; rUnit comes from OpenRankUnit2 and serves the rest.
        /// </summary>
        private GameObject rUnit;
        private GameObject rUnitH;
        public UIOpenRank()
        {
            rUnit = (GameObject)GameUtils.LoadObject("UI/Holiday/", "OpenRankUnit2");
            rUnitH = (GameObject)GameUtils.LoadObject("UI/Holiday/", "OpenRankUnit");

        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UICharge";
        }

        protected override void BindListeners()
        {

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAltarDouble] OnStart");
            // The timer calls OnTimer, which both updates the countdown and closes the panel when
            // the holiday has run out.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, new Timer.CallBack(OnTimer)).Triggle();
        }

        public virtual void OnInit()
        {
 
            Debuger.Log("[UIAltarDouble OnInit]");
            //init  desc
            this.SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get((int)EM_HolidayType.OPEN_SERVER_RANK).id));
            // Only the first open asks the server. The reply arrives in
            // on_S2C_HolidayLoadNewServerRank, which closes the waiting popup shown here.
            if (rankInfo == null)
            {
                C2S_HolidayLoadNewServerRank req = new C2S_HolidayLoadNewServerRank
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time
                };
                Singleton<NetManager>.Instance.Send(req);
                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                FillRank();
            }
        }
        public void on_S2C_HolidayLoadNewServerRank(S2C_HolidayLoadNewServerRank data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // Sorting in place by the rank field lets row ids 1, 2 and 3 map to indexes 0, 1 and 2
            // whatever order the server sent.
            data.list.Sort((PlayerSimpleInfo x, PlayerSimpleInfo y) =>
            {
                return x.rank.CompareTo(y.rank);
            });
            rankInfo = data.list;
            FillRank();
        }

        private void FillRank()
        {
            // An empty list adds no scroll view, so the list area stays blank.
            if (rankInfo.Count > 0)
            {
                var rankList = gameObject.transform.Find("HolidayList").gameObject;
                scrollViewAsync = rankList.AddComponent<ScrollViewAsync>();
                scrollViewAsync.SetCols(1);
                // Row ids passed to the creator and handler start at 1; with 12 entries they run
                // from 1 to 12.
                scrollViewAsync.SetDatas(1, rankInfo.Count);
                scrollViewAsync.SetCreator(RankCreator);
                scrollViewAsync.SetHandler(FillRankUnit);
            }
        }

        /// <summary>
        /// Chooses the template by row position: ids 1, 2 and 3 get rUnitH, and id 4 and up get
        /// rUnit.
        /// </summary>
        public GameObject RankCreator(object oId)
        {
            int id = (int)oId;
            if (id <= 3)
            {
                return rUnitH;
            }
            return rUnit;
        }

        /// <summary>
        /// Fills one row: the player comes from rankInfo[id - 1] and the reward count text from
        /// HolidayServerRank_info for the same id. Tapping a row opens that player's UIRankUser
        /// panel, except the local player's own row, which gets no listener.
        /// </summary>
        public void FillRankUnit(GameObject unit, object oId)
        {
            int id = (int)oId;
            var info = HolidayServerRank_info.Get(id);
            PlayerSimpleInfo rankInfox = rankInfo[id - 1];
            if (rankInfox.id != GlobalVar.Me.id)
            {
                BindListener(unit, () =>
                {
                    OnUnit(rankInfox.id);
                });
            }
            // Ranks 1 to 3 each use one of three prebuilt panels, and only the matching one is
            // enabled. Lower ranks write their rank number into Panel_4.
            if (rankInfox.rank <= 3)
            {
                if (rankInfox.rank == 1)
                {
                    unit.transform.Find("Panel_1").gameObject.SetActive(true);
                    unit.transform.Find("Panel_2").gameObject.SetActive(false);
                    unit.transform.Find("Panel_3").gameObject.SetActive(false);

                    unit.transform.Find("Panel_1/txtName").GetComponent<Text>().text = rankInfox.name;
                    string txt1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
                    // The localized level title is a format string, and max_level fills its first
                    // placeholder.
                    txt1 = string.Format(txt1, rankInfox.max_level);
                    unit.transform.Find("Panel_1/txt1").GetComponent<Text>().text = txt1;
                    unit.transform.Find("Panel_1/txtNumber").GetComponent<Text>().text = info.item.count;
                }
                else if (rankInfox.rank == 2)
                {
                    unit.transform.Find("Panel_1").gameObject.SetActive(false);
                    unit.transform.Find("Panel_2").gameObject.SetActive(true);
                    unit.transform.Find("Panel_3").gameObject.SetActive(false);

                    unit.transform.Find("Panel_2/txtName").GetComponent<Text>().text = rankInfox.name;
                    string txt1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
                    txt1 = string.Format(txt1, rankInfox.max_level);
                    unit.transform.Find("Panel_2/txt1").GetComponent<Text>().text = txt1;
                    unit.transform.Find("Panel_2/txtNumber").GetComponent<Text>().text = info.item.count;
                }
                else if (rankInfox.rank == 3)
                {
                    unit.transform.Find("Panel_1").gameObject.SetActive(false);
                    unit.transform.Find("Panel_2").gameObject.SetActive(false);
                    unit.transform.Find("Panel_3").gameObject.SetActive(true);

                    unit.transform.Find("Panel_3/txtName").GetComponent<Text>().text = rankInfox.name;
                    string txt1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
                    txt1 = string.Format(txt1, rankInfox.max_level);
                    unit.transform.Find("Panel_3/txt1").GetComponent<Text>().text = txt1;
                    unit.transform.Find("Panel_3/txtNumber").GetComponent<Text>().text = info.item.count;
                }
            }
            else
            {
                unit.transform.Find("Panel_4/txtRank").GetComponent<Text>().text = rankInfox.rank.ToString();
                unit.transform.Find("Panel_4/txtName").GetComponent<Text>().text = rankInfox.name;
                string txt1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
                txt1 = string.Format(txt1, rankInfox.max_level);
                unit.transform.Find("Panel_4/txt1").GetComponent<Text>().text = txt1;
                unit.transform.Find("Panel_4/txtNumber").GetComponent<Text>().text = info.item.count;
            }
        }

        private void OnUnit(long id)
        {
            GlobalVar.LayerUI.PushPanel<UIRankUser>(new object[] { id });
        }
        public void OnTimer(int count)
        {
            SetLeftTime();

            // A left time of zero or less closes the panel on this tick.
            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.OPEN_SERVER_RANK)<= 0)
            {
                CloseSelfOnly();
            }
        }
        public void SetLeftTime()
        {
           
            var str = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.OPEN_SERVER_RANK));
            SetTextValue("Panel/TxtTime", str);
        }
    }
}
