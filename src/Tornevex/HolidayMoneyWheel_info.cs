/*
 * Describes one row of a holiday money wheel table. Besides id, index and cfg_id, the row carries
 * four groups of six numbered integers, plus item_id and icon. It provides the same first-match
 * lookups by id, by cfg_id, and by index within a cfg_id, over the config list from
 * GameConfigManager. assemble derives nothing for this row, so every field keeps the value it was
 * loaded with. Each method hands control to its static DelegateBridge when one is set.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/holiday_money_wheel_info", StructType = "list")]
    public class HolidayMoneyWheel_info : GameConfigBase
    {
        /// <summary>
        /// Matched by Get, together with cfg_id when one is given.
        /// </summary>
        public int id;

        /// <summary>
        /// Matched by GetByIndexCfgId together with cfg_id.
        /// </summary>
        public int index;

        /// <summary>
        /// Groups rows; GetByCfgId returns every row that shares this value.
        /// </summary>
        public string cfg_id;

        /// <summary>
        /// limit_1 to limit_6 are six numbered columns taken straight from the row; this class
        /// computes nothing from them.
        /// </summary>
        public int limit_1;

        public int limit_2;

        public int limit_3;

        public int limit_4;

        public int limit_5;

        public int limit_6;

        /// <summary>
        /// bonus_1 to bonus_6 are likewise raw row values and are not read anywhere in this class.
        /// </summary>
        public int bonus_1;

        public int bonus_2;

        public int bonus_3;

        public int bonus_4;

        public int bonus_5;

        public int bonus_6;

        /// <summary>
        /// ratio_1 to ratio_6 are raw integers from the row; no scaling or check is applied to them
        /// here.
        /// </summary>
        public int ratio_1;

        public int ratio_2;

        public int ratio_3;

        public int ratio_4;

        public int ratio_5;

        public int ratio_6;

        /// <summary>
        /// cost_1 to cost_6 are raw values that are stored as loaded.
        /// </summary>
        public int cost_1;

        public int cost_2;

        public int cost_3;

        public int cost_4;

        public int cost_5;

        public int cost_6;

        /// <summary>
        /// A plain integer column; unlike other rows, no object is resolved from it here.
        /// </summary>
        public int item_id;

        public string icon;

        static DelegateBridge _c__Hotfix0_ctor;
        
        /// <summary>
        /// Hands the instance to the bridge when one is registered, then returns.
        /// </summary>
        public HolidayMoneyWheel_info() {
            DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
            if (__Hotfix0_ctor != null) {
                __Hotfix0_ctor.__Gen_Delegate_Imp4(this);
                return;
            }
        }
        
        static DelegateBridge __Hotfix0_Get;
        /// <summary>
        /// Returns the first row with this id, limited to the given cfg_id unless cfgid is null.
        /// </summary>
        public static HolidayMoneyWheel_info Get(int id, string cfgid = null) {
            DelegateBridge __Hotfix0_Get = HolidayMoneyWheel_info.__Hotfix0_Get;
            if (__Hotfix0_Get != null) {
                return __Hotfix0_Get.__Gen_Delegate_Imp488(id, cfgid);
            }
            HolidayMoneyWheel_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayMoneyWheel_info>();
            foreach (HolidayMoneyWheel_info item in configList) {
                if (cfgid == null || cfgid == item.cfg_id) {
                    if (id == item.id) {
                        return item;
                    }
                }
            }
            // Logs only the cfgid and returns null when the scan finds nothing.
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByCfgId;
        /// <summary>
        /// Returns a new list in config order, which is empty when no row has that cfg_id.
        /// </summary>
        public static List<HolidayMoneyWheel_info> GetByCfgId(string cfgid) {
            DelegateBridge __Hotfix0_GetByCfgId = HolidayMoneyWheel_info.__Hotfix0_GetByCfgId;
            if (__Hotfix0_GetByCfgId != null) {
                return __Hotfix0_GetByCfgId.__Gen_Delegate_Imp489(cfgid);
            }
            HolidayMoneyWheel_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayMoneyWheel_info>();
            List<HolidayMoneyWheel_info> list = new List<HolidayMoneyWheel_info>();
            for (int i = 0; i < configList.Length; i++) {
                HolidayMoneyWheel_info item = configList[i];
                if (cfgid == item.cfg_id) {
                    list.Add(item);
                }
            }
            return list;
        }
        
        static DelegateBridge __Hotfix0_GetByIndexCfgId;
        /// <summary>
        /// A row must match both index and cfg_id exactly; a null cfgid is compared like any other
        /// value.
        /// </summary>
        public static HolidayMoneyWheel_info GetByIndexCfgId(int index, string cfgid) {
            DelegateBridge __Hotfix0_GetByIndexCfgId = HolidayMoneyWheel_info.__Hotfix0_GetByIndexCfgId;
            if (__Hotfix0_GetByIndexCfgId != null) {
                return __Hotfix0_GetByIndexCfgId.__Gen_Delegate_Imp488(index, cfgid);
            }
            HolidayMoneyWheel_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayMoneyWheel_info>();
            foreach (HolidayMoneyWheel_info item in configList) {
                if (cfgid == item.cfg_id && index == item.index) {
                    return item;
                }
            }
            // Logs the failed pair as index@cfgid and returns null.
            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_assemble;
        /// <summary>
        /// Resolves nothing: with no bridge set, it reports success at once and leaves every field
        /// as loaded.
        /// </summary>
        public override bool assemble() {
            DelegateBridge __Hotfix0_assemble = HolidayMoneyWheel_info.__Hotfix0_assemble;
            if (__Hotfix0_assemble != null) {
                return __Hotfix0_assemble.__Gen_Delegate_Imp16(this);
            }
            return true;
        }
        
        /// <summary>
        /// Gives a bridge that overrides assemble a route to the base implementation.
        /// </summary>
        private bool __callBase_assemble() {
            return base.assemble();
        }
    }
}
