/*
 * Describes one row of a holiday recharge table, with a goal, a gift_id, a gift_num and an
 * optional gift_icon, grouped by cfg_id and ordered by index. Static lookups scan the config list
 * from GameConfigManager and return the first match. assemble resolves gift_id to a Gift_info and,
 * only when that gift exists, fills an empty gift_icon from it. A registered static DelegateBridge
 * replaces any method's body entirely.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/holiday_money_charge_info", StructType = "list")]
    public class HolidayMoneyCharge_info : GameConfigBase
    {
        /// <summary>
        /// gift_num
        /// </summary>
        public int gift_num;

        /// <summary>
        /// goal
        /// </summary>
        public int goal;

        /// <summary>
        /// gift_id
        /// </summary>
        public int gift_id;

        /// <summary>
        /// index
        /// </summary>
        public int index;

        /// <summary>
        /// id
        /// </summary>
        public int id;

        /// <summary>
        /// gift_icon
        /// </summary>
        public string gift_icon;

        /// <summary>
        /// cfg_id
        /// </summary>
        public string cfg_id;

        /// <summary>
        /// Set by assemble from gift_id. It is excluded from serialization and may remain null if
        /// no Gift_info has that key.
        /// </summary>
        [NonSerialized]
        public Gift_info gift;

        static DelegateBridge _c__Hotfix0_ctor;
        
        /// <summary>
        /// Forwards construction to the bridge when one is set; otherwise nothing extra runs.
        /// </summary>
        public HolidayMoneyCharge_info() {
            DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
            if (__Hotfix0_ctor != null) {
                __Hotfix0_ctor.__Gen_Delegate_Imp4(this);
                return;
            }
        }
        
        static DelegateBridge __Hotfix0_Get;
        /// <summary>
        /// Returns the first row with this id whose cfg_id equals cfgid; when cfgid is null, any
        /// cfg_id qualifies.
        /// </summary>
        public static HolidayMoneyCharge_info Get(int id, string cfgid = null) {
            DelegateBridge __Hotfix0_Get = HolidayMoneyCharge_info.__Hotfix0_Get;
            if (__Hotfix0_Get != null) {
                return __Hotfix0_Get.__Gen_Delegate_Imp484(id, cfgid);
            }
            HolidayMoneyCharge_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayMoneyCharge_info>();
            foreach (HolidayMoneyCharge_info item in configList) {
                if (cfgid == null || cfgid == item.cfg_id) {
                    if (id == item.id) {
                        return item;
                    }
                }
            }
            // Reached after a full scan with no match. It logs the cfgid and returns null.
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByIndexCfgId;
        /// <summary>
        /// Requires both fields to match exactly, so for cfg_id "c" and index 0 only a row with
        /// both values is returned.
        /// </summary>
        public static HolidayMoneyCharge_info GetByIndexCfgId(int index, string cfgid) {
            DelegateBridge __Hotfix0_GetByIndexCfgId = HolidayMoneyCharge_info.__Hotfix0_GetByIndexCfgId;
            if (__Hotfix0_GetByIndexCfgId != null) {
                return __Hotfix0_GetByIndexCfgId.__Gen_Delegate_Imp484(index, cfgid);
            }
            HolidayMoneyCharge_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayMoneyCharge_info>();
            foreach (HolidayMoneyCharge_info item in configList) {
                if (cfgid == item.cfg_id && index == item.index) {
                    return item;
                }
            }
            // Logs the failed pair as index@cfgid and returns null.
            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByCfgId;
        /// <summary>
        /// Returns a new list of every row for that cfg_id in config order, or an empty list when
        /// there are none.
        /// </summary>
        public static List<HolidayMoneyCharge_info> GetByCfgId(string cfgid) {
            DelegateBridge __Hotfix0_GetByCfgId = HolidayMoneyCharge_info.__Hotfix0_GetByCfgId;
            if (__Hotfix0_GetByCfgId != null) {
                return __Hotfix0_GetByCfgId.__Gen_Delegate_Imp485(cfgid);
            }
            HolidayMoneyCharge_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayMoneyCharge_info>();
            List<HolidayMoneyCharge_info> list = new List<HolidayMoneyCharge_info>();
            for (int i = 0; i < configList.Length; i++) {
                HolidayMoneyCharge_info item = configList[i];
                if (cfgid == item.cfg_id) {
                    list.Add(item);
                }
            }
            return list;
        }
        
        static DelegateBridge __Hotfix0_assemble;
        /// <summary>
        /// When no bridge is set, this always returns true, even when the gift cannot be found.
        /// </summary>
        public override bool assemble() {
            DelegateBridge __Hotfix0_assemble = HolidayMoneyCharge_info.__Hotfix0_assemble;
            if (__Hotfix0_assemble != null) {
                return __Hotfix0_assemble.__Gen_Delegate_Imp16(this);
            }
            gift = Singleton<GameConfigManager>.Instance.GetConfigByKey<Gift_info>(gift_id);
            // When gift_id finds no Gift_info, gift stays null and gift_icon keeps its loaded
            // value.
            if (gift != null) {
                // An empty gift_icon takes the gift's icon; a non-empty or null gift_icon is left
                // unchanged.
                gift_icon = ((gift_icon != string.Empty) ? gift_icon : gift.icon);
            }
            return true;
        }
        
        /// <summary>
        /// Lets a bridge that overrides assemble call the base version.
        /// </summary>
        private bool __callBase_assemble() {
            return base.assemble();
        }
    }
}
