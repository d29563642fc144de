/*
 * Shows a scrolling one-column list of player statistics, where each row has a localized label, a
 * formatted value and an optional icon. OnInit configures the scroll view with row indexes and a
 * handler. For each row, FillUnit asks GetCountDesc for the value text and GetIconStr for the
 * sprite path, both keyed by the same index. Values come from the player, pet, money, equipment
 * and statistics singletons and are formatted as compact numbers, percentages, or elapsed time via
 * ChangeDays.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Tornevex
{
    public class UIStatistic : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Setting/";
            prefab_name = "UIStatistic";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
        }

        ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Row count. GetCountDesc and GetIconStr each handle exactly the 21 indexes 0 to 20, so
        /// raising this needs new cases in both.
        /// </summary>
        int count = 21;
        #region 事件处理
        protected override void OnStart()
        {
            Debuger.Log("[UIStatistic] OnStart");
        }
        #endregion

        #region 功能处理
        public virtual void OnInit()
        {
            Debuger.Log("[UIStatistic OnInit]");
            InitInfos();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        void InitInfos()
        {
            GameObject list = FindObject("list");
            scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            // Rows are given as a numeric range rather than a list, and FillUnit unboxes each row
            // id as an int index.
            scrollViewAsync.SetDatas(0, count);
            // Each row is an instance of the StatisticUnit prefab, which must contain Text, Text2
            // and Img_Icon children for FillUnit.
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Setting/", "StatisticUnit"));
            scrollViewAsync.SetHandler(FillUnit);
        }

        void FillUnit(GameObject unit, object id)
        {
            // This is a direct unbox: the id must be a boxed int, and any other numeric type
            // throws InvalidCastException.
            int index = (int)id;
            // The label key is the index appended to a fixed prefix, so the language data needs
            // one entry per index.
            unit.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Statistic_Name_" + index) + ":";
            unit.transform.Find("Text2").GetComponent<Text>().text = GetCountDesc(index);
            var spritePath = GetIconStr(index);
            // GetIconStr returns an empty path for an index outside its cases, and that hides the
            // icon instead of loading a sprite.
            if (spritePath == string.Empty)
            {
                unit.transform.Find("Img_Icon").gameObject.SetActive(false);
            }
            else
            {
                unit.transform.Find("Img_Icon").GetComponent<Image>().sprite = GameUtils.LoadSprite(spritePath);
            }
        }

        string GetCountDesc(int index)
        {
            // Returned unchanged for any index without a case.
            var str = "0";
            // Each case reads one live value from its singleton when the row is filled, so a
            // re-filled row shows current numbers.
            switch (index)
            {
                case 1:
                    {
                        var t = Singleton<PlayerData>.Instance.GetTotalDps();
                        str = t.ToNumStr();
                        break;
                    }

                case 2:
                    {

                        var partner = Singleton<PetData>.Instance.GetPartnerDps(0);
                        str = partner.ToNumStr();
                        break;
                    }

                case 3:
                    {
                        var gold = Singleton<MoneyData>.Instance.GetGold();
                        str = gold.ToNumStr();
                        break;
                    }

                case 4:
                    {
                        var gold = Singleton<StatisticsData>.Instance.GetRecentGotGold();
                        str = gold.ToNumStr();
                        break;
                    }

                case 5:
                    {
                        var m = Singleton<StatisticsData>.Instance.GetKilledMonsters();
                        // Counts in cases 5 to 7, 9, 10 and 13 use plain ToString without compact
                        // formatting.
                        str = m.ToString();
                        break;
                    }

                case 6:
                    {
                        var b = Singleton<StatisticsData>.Instance.GetKilledBoss();
                        str = b.ToString();
                        break;
                    }

                case 7:
                    {
                        var b = Singleton<StatisticsData>.Instance.GetKilledBoxes();
                        str = b.ToString();
                        break;
                    }

                case 8:
                    {
                        var gold = Singleton<StatisticsData>.Instance.GetAllGold();
                        // The gold total here, soul (case 16) and stone (case 19) are wrapped in
                        // BigInteger before ToNumStr, unlike cases 1 to 4, which call it directly.
                        var value = new BigInteger(gold);
                        str = value.ToNumStr();
                        break;
                    }
                case 9:
                    {
                        var levelAll = Singleton<EquipData>.Instance.GetTotalLevel();
                        str = levelAll.ToString();
                        break;
                    }
                case 10:
                    {
                        var cl = Singleton<StatisticsData>.Instance.GetMaxLevel();
                        str = cl.ToString();
                        break;
                    }
                case 11:
                    {
                        // The rate is scaled to a whole percent and the cast truncates: 0.256
                        // gives 25, shown as 25%.
                        var c = (int)(Singleton<PetData>.Instance.GetPartnerCrit() * 100);
                        str = c.ToString() + "%";
                        break;
                    }
                case 12:
                    {
                        var c = (int)(Singleton<PetData>.Instance.GetPartnerCritHurtRate() * 100);
                        str = c.ToString() + "%";

                        break;
                    }
                case 13:
                    {
                        var r = Singleton<StatisticsData>.Instance.GetRebornTimes();
                        str = r.ToString();
                        break;
                    }
                case 14:
                    {
                        var t = Singleton<StatisticsData>.Instance.GetPlayTime();
                        // Cases 14 and 15 pass a timestamp, not a duration. ChangeDays turns it
                        // into the time elapsed up to the server clock.
                        str = ChangeDays(t);
                        break;
                    }
                case 15:
                    {
                        var t = Singleton<StatisticsData>.Instance.GetRebornTime();
                        str = ChangeDays(t);
                        break;
                    }
                case 16:
                    {
                        var m = Singleton<MoneyData>.Instance.GetSoul();
                        var money = new BigInteger(m);
                        str = money.ToNumStr();
                        break;
                    }
                case 17:
                    {
                        var pp = Singleton<StatisticsData>.Instance.GetSingleSoulRatio();
                        // Cases 17 and 18 read the same ratio. Only their icon and label keys
                        // differ.
                        str = GameUtils.Number2Percent(pp, 1000);
                        break;
                    }
                case 18:
                    {
                        var pp = Singleton<StatisticsData>.Instance.GetSingleSoulRatio();
                        str = GameUtils.Number2Percent(pp, 1000);
                        break;
                    }
                case 19:
                    {
                        var m = Singleton<MoneyData>.Instance.GetStone();
                        var money = new BigInteger(m);
                        str = money.ToNumStr();
                        break;
                    }
                case 20:
                    {//等级折合轮回值
                        // The PetData level plus the total equipment level, divided by the
                        // configured REBORN_LEVEL_TO_SY constant.
                        var rs = (Singleton<PetData>.Instance.GetLv() + Singleton<EquipData>.Instance.GetTotalLevel()) / GameConst_info.GetIntValue("REBORN_LEVEL_TO_SY");
                        str = rs.ToString();
                        break;
                    }
                case 0:
                    {
                        // Share count times the configured ratio, converted to BigInteger and then
                        // passed to Number2Percent with the same 1000 argument used in cases 17
                        // and 18.
                        var lv = (BigInteger)(Singleton<PlayerData>.Instance.GetShareTimes() * GameConst_info.GetValue("HOLIDAY_SHARE_ATTACK_RATIO"));
                        str = GameUtils.Number2Percent(lv, 1000);
                        break;
                    }
            }
            return str;
        }

        string GetIconStr(int index)
        {
            // These paths are handed to GameUtils.LoadSprite. Several indexes share an icon; for
            // example, 3, 4 and 8 all use the gold icon.
            var str = string.Empty;
            switch (index)
            {
                case 1:
                    str = "UGUI/UI/ico/ico_dpss";
                    break;
                case 2:
                    str = "UGUI/UI/ico/ico_partner";
                    break;
                case 3:
                    str = "UGUI/UI/ico/ico_gold";
                    break;
                case 4:
                    str = "UGUI/UI/ico/ico_gold";
                    break;
                case 5:
                    str = "UGUI/UI/ico/ico_monster";
                    break;
                case 6:
                    str = "UGUI/UI/ico/ico_boss_1";
                    break;
                case 7:
                    str = "UGUI/UI/ico/ico_goldboss";
                    break;
                case 8:
                    str = "UGUI/UI/ico/ico_gold";
                    break;
                case 9:
                    str = "UGUI/UI/ico/ico_equip";
                    break;
                case 10:
                    str = "UGUI/UI/ico/ico_stage";
                    break;
                case 11:
                    str = "UGUI/UI/ico/ico_partner";
                    break;
                case 12:
                    str = "UGUI/UI/ico/ico_partner";
                    break;
                case 13:
                    str = "UGUI/UI/ico/ico_rebron";
                    break;
                case 14:
                    str = "UGUI/UI/ico/ico_time";
                    break;
                case 15:
                    str = "UGUI/UI/ico/ico_time";
                    break;
                case 16:
                    str = "UGUI/UI/ico/ico_soul";
                    break;
                case 17:
                    str = "UGUI/UI/ico/ico_dpss";
                    break;
                case 18:
                    str = "UGUI/UI/ico/ico_partner";
                    break;
                case 19:
                    str = "UGUI/UI/ico/ico_spirit";
                    break;
                case 20:
                    str = "UGUI/UI/ico/ico_soul";
                    break;
                case 0:
                    str = "UGUI/UI/ico/ico_dpss";
                    break;
            }
            return str;
        }

        private string ChangeDays(int time)
        {
            // Zero or negative timestamps show -- without reading the server clock.
            if (time <= 0)
            {
                return "--";
            }

            // Elapsed seconds since the timestamp. If the timestamp is ahead of the server time, s
            // goes negative and the parts below come out negative too.
            var s = Singleton<TimeUtils>.Instance.serverTime - time;
            // Worked example: s = 90061 gives day 1, hour 90061 % 86400 / 3600 = 1 and minute
            // 90061 % 3600 / 60 = 1. Leftover seconds are dropped.
            var day = s / 86400;
            var hour = s % 86400 / 3600;
            var minute = s % 3600 / 60;
            var str = string.Empty;
            
            // 1天9时9分
            str += day == 0 ? string.Empty : day + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Day")+" ";
            // Day and hour are omitted when zero, so 300 seconds shows only the minute part, 05.
            // Hours and minutes are padded to two digits; days are not.
            str += hour == 0 ? string.Empty : hour.ToString("00") + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Hour") + " ";
            str += minute.ToString("00") + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Min");
            return str;
        }
        #endregion
    }
}
