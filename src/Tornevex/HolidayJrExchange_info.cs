/*
 * Describes one row of a holiday exchange table and offers static lookups over the rows that
 * GameConfigManager holds. Get, GetByIndexCfgId and GetByCfgId each scan the same config list from
 * the start, so when several rows match, the first one in list order wins. assemble runs on a
 * loaded row to attach the Gift_info named by gift_id and to fill an empty icon from that gift.
 * Every method first checks its static DelegateBridge; when one is set, the call goes to it and
 * none of the C# body runs.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
    /// <summary>
    /// ConfigAnnotation ties this class to its data file as a list of rows, and the public fields
    /// mirror that file's columns.
    /// </summary>
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/holiday_jr_exchange_info", StructType = "list")]
    public class HolidayJrExchange_info : GameConfigBase
    {
        /// <summary>
        /// id
        /// </summary>
        public int id;

        /// <summary>
        /// gift_id
        /// </summary>
        public int gift_id;

        /// <summary>
        /// cost
        /// </summary>
        public int cost;

        /// <summary>
        /// limit
        /// </summary>
        public int limit;

        /// <summary>
        /// cfg_id
        /// </summary>
        public string cfg_id;

        /// <summary>
        /// icon
        /// </summary>
        public string icon;

        /// <summary>
        /// index
        /// </summary>
        public int index;

        /// <summary>
        /// Filled by assemble from gift_id rather than read from the row, so it is kept out of
        /// serialization and stays null until assemble has run.
        /// </summary>
        [NonSerialized]
        public Gift_info gift;

        static DelegateBridge _c__Hotfix0_ctor;
        
        /// <summary>
        /// When a bridge is registered, the constructor hands the new instance to it and returns;
        /// otherwise nothing runs beyond the field defaults.
        /// </summary>
        public HolidayJrExchange_info() {
            // The static bridge is read into a local once, so the null test and the call use the
            // same delegate.
            DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
            if (__Hotfix0_ctor != null) {
                __Hotfix0_ctor.__Gen_Delegate_Imp4(this);
                return;
            }
        }
        
        static DelegateBridge __Hotfix0_Get;
        /// <summary>
        /// Returns the first row whose id matches, limited to rows whose cfg_id equals cfgid when
        /// one is given; a null cfgid searches every row. With rows (id 3, "a") then (id 3, "b"),
        /// Get(3) returns the "a" row and Get(3, "b") returns the second row.
        /// </summary>
        public static HolidayJrExchange_info Get(int id, string cfgid = null) {
            DelegateBridge __Hotfix0_Get = HolidayJrExchange_info.__Hotfix0_Get;
            if (__Hotfix0_Get != null) {
                return __Hotfix0_Get.__Gen_Delegate_Imp478(id, cfgid);
            }
            HolidayJrExchange_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayJrExchange_info>();
            foreach (HolidayJrExchange_info item in configList) {
                if (cfgid == null || cfgid == item.cfg_id) {
                    if (id == item.id) {
                        return item;
                    }
                }
            }
            // This is reached only when no row matched. It logs the cfgid that was searched for
            // and returns null, so callers must check the result.
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByIndexCfgId;
        /// <summary>
        /// Unlike Get, the cfgid is always compared, so a null cfgid matches only rows whose own
        /// cfg_id is null. A row must match on both index and cfg_id.
        /// </summary>
        public static HolidayJrExchange_info GetByIndexCfgId(int index, string cfgid) {
            DelegateBridge __Hotfix0_GetByIndexCfgId = HolidayJrExchange_info.__Hotfix0_GetByIndexCfgId;
            if (__Hotfix0_GetByIndexCfgId != null) {
                return __Hotfix0_GetByIndexCfgId.__Gen_Delegate_Imp478(index, cfgid);
            }
            HolidayJrExchange_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayJrExchange_info>();
            foreach (HolidayJrExchange_info item in configList) {
                if (cfgid == item.cfg_id && index == item.index) {
                    return item;
                }
            }
            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByCfgId;
        /// <summary>
        /// Builds a new list on each call, holding that cfg_id's rows in config order. When nothing
        /// matches, the list is empty rather than null and nothing is logged.
        /// </summary>
        public static List<HolidayJrExchange_info> GetByCfgId(string cfgid) {
            DelegateBridge __Hotfix0_GetByCfgId = HolidayJrExchange_info.__Hotfix0_GetByCfgId;
            if (__Hotfix0_GetByCfgId != null) {
                return __Hotfix0_GetByCfgId.__Gen_Delegate_Imp479(cfgid);
            }
            HolidayJrExchange_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayJrExchange_info>();
            List<HolidayJrExchange_info> list = new List<HolidayJrExchange_info>();
            for (int i = 0; i < configList.Length; i++) {
                HolidayJrExchange_info item = configList[i];
                if (cfgid == item.cfg_id) {
                    list.Add(item);
                }
            }
            return list;
        }
        
        static DelegateBridge __Hotfix0_assemble;
        public override bool assemble() {
            DelegateBridge __Hotfix0_assemble = HolidayJrExchange_info.__Hotfix0_assemble;
            if (__Hotfix0_assemble != null) {
                return __Hotfix0_assemble.__Gen_Delegate_Imp16(this);
            }
            gift = Singleton<GameConfigManager>.Instance.GetConfigByKey<Gift_info>(gift_id);
            // A null icon is not equal to string.Empty, so only an empty icon is replaced by the
            // gift's icon; an icon that is already set is kept.
            icon = ((icon != string.Empty) ? icon : gift.icon);
            return true;
        }
        
        private bool __callBase_assemble() {
            // Exposes the base assemble, so a bridge that replaces this override can still reach
            // it.
            return base.assemble();
        }
    }
}
