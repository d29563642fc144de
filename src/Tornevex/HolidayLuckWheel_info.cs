/*
 * Holds one row of a holiday lucky wheel table, whose reward is described by an item_info string.
 * The static lookups search GameConfigManager's list of these rows by id, by cfg_id, or by index
 * within a cfg_id, and the first matching row in list order is returned. assemble turns item_info
 * into an ItemDetailInfo through ItemUtils, so item is usable only after assemble. Each method
 * defers wholly to its static DelegateBridge when one is present.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/holiday_lucky_wheel_info", StructType = "list")]
    public class HolidayLuckWheel_info : GameConfigBase
    {
        /// <summary>
        /// id
        /// </summary>
        public int id;

        /// <summary>
        /// index
        /// </summary>
        public int index;

        /// <summary>
        /// cfg_id
        /// </summary>
        public string cfg_id;

        /// <summary>
        /// item_info
        /// </summary>
        public string item_info;

        /// <summary>
        /// Derived from item_info by assemble and excluded from serialization, so it is null on a
        /// row that has not been assembled.
        /// </summary>
        [NonSerialized]
        public ItemDetailInfo item;

        static DelegateBridge _c__Hotfix0_ctor;
        
        /// <summary>
        /// If a bridge exists, it receives the new object and the constructor ends there.
        /// </summary>
        public HolidayLuckWheel_info() {
            DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
            if (__Hotfix0_ctor != null) {
                __Hotfix0_ctor.__Gen_Delegate_Imp4(this);
                return;
            }
        }
        
        static DelegateBridge __Hotfix0_Get;
        /// <summary>
        /// Scans in config order. The cfg_id test is skipped when cfgid is null, so Get(1) returns
        /// the first row with id 1 from any cfg_id.
        /// </summary>
        public static HolidayLuckWheel_info Get(int id, string cfgid = null) {
            DelegateBridge __Hotfix0_Get = HolidayLuckWheel_info.__Hotfix0_Get;
            if (__Hotfix0_Get != null) {
                return __Hotfix0_Get.__Gen_Delegate_Imp482(id, cfgid);
            }
            HolidayLuckWheel_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayLuckWheel_info>();
            foreach (HolidayLuckWheel_info item in configList) {
                if (cfgid == null || cfgid == item.cfg_id) {
                    if (id == item.id) {
                        return item;
                    }
                }
            }
            // Logs only the cfgid of the failed search and returns null.
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByCfgId;
        /// <summary>
        /// Collects every row with the given cfg_id into a fresh list; no match gives an empty
        /// list, and there is no log.
        /// </summary>
        public static List<HolidayLuckWheel_info> GetByCfgId(string cfgid) {
            DelegateBridge __Hotfix0_GetByCfgId = HolidayLuckWheel_info.__Hotfix0_GetByCfgId;
            if (__Hotfix0_GetByCfgId != null) {
                return __Hotfix0_GetByCfgId.__Gen_Delegate_Imp483(cfgid);
            }
            HolidayLuckWheel_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayLuckWheel_info>();
            List<HolidayLuckWheel_info> list = new List<HolidayLuckWheel_info>();
            for (int i = 0; i < configList.Length; i++) {
                HolidayLuckWheel_info item = configList[i];
                if (cfgid == item.cfg_id) {
                    list.Add(item);
                }
            }
            return list;
        }
        
        static DelegateBridge __Hotfix0_GetByIndexCfgId;
        /// <summary>
        /// Both index and cfg_id must be equal; here a null cfgid is compared like any other value.
        /// </summary>
        public static HolidayLuckWheel_info GetByIndexCfgId(int index, string cfgid) {
            DelegateBridge __Hotfix0_GetByIndexCfgId = HolidayLuckWheel_info.__Hotfix0_GetByIndexCfgId;
            if (__Hotfix0_GetByIndexCfgId != null) {
                return __Hotfix0_GetByIndexCfgId.__Gen_Delegate_Imp482(index, cfgid);
            }
            HolidayLuckWheel_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayLuckWheel_info>();
            foreach (HolidayLuckWheel_info item in configList) {
                if (cfgid == item.cfg_id && index == item.index) {
                    return item;
                }
            }
            // Logs the index and cfgid as index@cfgid, then returns null.
            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_assemble;
        /// <summary>
        /// Parses the reward description and always reports success when no bridge is set.
        /// </summary>
        public override bool assemble() {
            DelegateBridge __Hotfix0_assemble = HolidayLuckWheel_info.__Hotfix0_assemble;
            if (__Hotfix0_assemble != null) {
                return __Hotfix0_assemble.__Gen_Delegate_Imp16(this);
            }
            // How item_info is parsed, and what comes back for bad text, is up to
            // ItemUtils.GetItemDetailInfo.
            item = ItemUtils.GetItemDetailInfo(item_info);
            return true;
        }
        
        /// <summary>
        /// Gives a replacing bridge access to the base assemble.
        /// </summary>
        private bool __callBase_assemble() {
            return base.assemble();
        }
    }
}
