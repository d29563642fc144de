/*
 * Holds one row of a holiday slots table and turns its text columns into numeric lists. assemble
 * parses item_info into an ItemDetailInfo, splits display into one digit per character, and splits
 * combination on '|' into groups of digits. Rows can be found by a string key through
 * GameConfigManager, or by scanning the config list by id, by cfg_id, or by index within a cfg_id,
 * where the first match wins. Each method defers to its static DelegateBridge when one is set.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/holiday_slots_info", StructType = "list")]
    public class HolidaySlot_info : GameConfigBase
    {
        public string item_info;

        public string display;

        public int index;

        public int id;

        public string cfg_id;

        public string combination;

        /// <summary>
        /// Filled by assemble with one int per character of display; for example, "305" becomes [3,
        /// 0, 5].
        /// </summary>
        public List<int> displayList;

        /// <summary>
        /// Filled by assemble with one list per '|'-separated part of combination; for example,
        /// "12|34" becomes [[1, 2], [3, 4]].
        /// </summary>
        public List<List<int>> combinationArray;

        [NonSerialized]
        public ItemDetailInfo item;

        /// <summary>
        /// Created on the first assemble and then reused by later calls, rather than building a new
        /// delegate for every row.
        /// </summary>
        private static Converter<char, int> displayDigitConverter;

        private static Converter<char, int> combinationDigitConverter;

        static DelegateBridge _c__Hotfix0_ctor;
        
        public HolidaySlot_info() {
            DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
            if (__Hotfix0_ctor != null) {
                __Hotfix0_ctor.__Gen_Delegate_Imp4(this);
                return;
            }
        }
        
        static DelegateBridge __Hotfix0_Get;
        /// <summary>
        /// Unlike the overload below, this goes to GameConfigManager's keyed lookup with the string
        /// cfg_id instead of scanning the list.
        /// </summary>
        public static HolidaySlot_info Get(string cfg_id) {
            DelegateBridge __Hotfix0_Get = HolidaySlot_info.__Hotfix0_Get;
            if (__Hotfix0_Get != null) {
                return __Hotfix0_Get.__Gen_Delegate_Imp493(cfg_id);
            }
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<HolidaySlot_info>(cfg_id);
        }
        
        static DelegateBridge __Hotfix1_Get;
        /// <summary>
        /// Scans in config order for a matching id, also requiring cfg_id to match when cfgid is
        /// not null; with no match, it logs the cfgid and returns null.
        /// </summary>
        public static HolidaySlot_info Get(int id, string cfgid = null) {
            DelegateBridge __Hotfix1_Get = HolidaySlot_info.__Hotfix1_Get;
            if (__Hotfix1_Get != null) {
                return __Hotfix1_Get.__Gen_Delegate_Imp494(id, cfgid);
            }
            HolidaySlot_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidaySlot_info>();
            foreach (HolidaySlot_info item in configList) {
                if (cfgid == null || cfgid == item.cfg_id) {
                    if (id == item.id) {
                        return item;
                    }
                }
            }
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByCfgId;
        /// <summary>
        /// Returns a new list of the rows with that cfg_id in config order, or an empty list.
        /// </summary>
        public static List<HolidaySlot_info> GetByCfgId(string cfgid) {
            DelegateBridge __Hotfix0_GetByCfgId = HolidaySlot_info.__Hotfix0_GetByCfgId;
            if (__Hotfix0_GetByCfgId != null) {
                return __Hotfix0_GetByCfgId.__Gen_Delegate_Imp495(cfgid);
            }
            HolidaySlot_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidaySlot_info>();
            List<HolidaySlot_info> list = new List<HolidaySlot_info>();
            for (int i = 0; i < configList.Length; i++) {
                HolidaySlot_info item = configList[i];
                if (cfgid == item.cfg_id) {
                    list.Add(item);
                }
            }
            return list;
        }
        
        static DelegateBridge __Hotfix0_GetByIndexCfgId;
        /// <summary>
        /// Needs both index and cfg_id to be equal, so a null cfgid finds only rows with a null
        /// cfg_id; a miss logs index@cfgid and returns null.
        /// </summary>
        public static HolidaySlot_info GetByIndexCfgId(int index, string cfgid) {
            DelegateBridge __Hotfix0_GetByIndexCfgId = HolidaySlot_info.__Hotfix0_GetByIndexCfgId;
            if (__Hotfix0_GetByIndexCfgId != null) {
                return __Hotfix0_GetByIndexCfgId.__Gen_Delegate_Imp494(index, cfgid);
            }
            HolidaySlot_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidaySlot_info>();
            foreach (HolidaySlot_info item in configList) {
                if (cfgid == item.cfg_id && index == item.index) {
                    return item;
                }
            }
            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_assemble;
        /// <summary>
        /// Rebuilds displayList and combinationArray on each call, replacing any earlier lists.
        /// </summary>
        public override bool assemble() {
            DelegateBridge __Hotfix0_assemble = HolidaySlot_info.__Hotfix0_assemble;
            if (__Hotfix0_assemble != null) {
                return __Hotfix0_assemble.__Gen_Delegate_Imp16(this);
            }
            item = ItemUtils.GetItemDetailInfo(item_info);
            // Every character of display must be a decimal digit: int.Parse throws FormatException
            // on any other character, including a space or a minus sign.
            this.displayList = new List<char>(this.display.ToCharArray()).ConvertAll(displayDigitConverter == null ? (displayDigitConverter = delegate (char c) {
                return int.Parse(c.ToString());
            }) : displayDigitConverter);
            this.combinationArray = new List<List<int>>();
            // Split keeps empty parts, so an empty combination gives one empty inner list, and
            // "12|" gives [[1, 2], []].
            foreach (string item2 in combination.Split('|')) {
                // Each part is parsed one character at a time, so "10" gives [1, 0], not ten.
                combinationArray.Add(new List<char>(item2.ToCharArray()).ConvertAll(combinationDigitConverter == null ? (combinationDigitConverter = delegate (char c) {
                    return int.Parse(c.ToString());
                }) : combinationDigitConverter));
            }
            return true;
        }
        
        private bool __callBase_assemble() {
            return base.assemble();
        }
    }
}
