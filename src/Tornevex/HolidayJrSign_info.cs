/*
 * Describes one row of a holiday sign table and looks rows up by id, by cfg_id, or by index within
 * a cfg_id. Each lookup walks the config list from GameConfigManager in order and returns the
 * earliest match. Per-row work happens in assemble, which resolves gift_id to a Gift_info and
 * falls back to that gift's icon when the row's own icon is empty. A non-null static
 * DelegateBridge takes over any method before its body runs.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/holiday_jr_sign_info", StructType = "list")]
    public class HolidayJrSign_info : GameConfigBase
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
        /// gift_id
        /// </summary>
        public int gift_id;

        /// <summary>
        /// cfg_id
        /// </summary>
        public string cfg_id;

        /// <summary>
        /// icon
        /// </summary>
        public string icon;

        /// <summary>
        /// Not part of the serialized row. It holds the Gift_info that assemble finds for gift_id.
        /// </summary>
        [NonSerialized]
        public Gift_info gift;

        static DelegateBridge _c__Hotfix0_ctor;
        
        /// <summary>
        /// With a registered bridge, the instance is passed to it and the constructor returns at
        /// once.
        /// </summary>
        public HolidayJrSign_info() {
            DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
            if (__Hotfix0_ctor != null) {
                __Hotfix0_ctor.__Gen_Delegate_Imp4(this);
                return;
            }
        }
        
        static DelegateBridge __Hotfix0_Get;
        /// <summary>
        /// Matches on id, and also on cfg_id unless cfgid is null. For example, Get(5, "x") skips
        /// an earlier id-5 row whose cfg_id is "y".
        /// </summary>
        public static HolidayJrSign_info Get(int id, string cfgid = null) {
            DelegateBridge __Hotfix0_Get = HolidayJrSign_info.__Hotfix0_Get;
            if (__Hotfix0_Get != null) {
                return __Hotfix0_Get.__Gen_Delegate_Imp480(id, cfgid);
            }
            HolidayJrSign_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayJrSign_info>();
            foreach (HolidayJrSign_info item in configList) {
                if (cfgid == null || cfgid == item.cfg_id) {
                    if (id == item.id) {
                        return item;
                    }
                }
            }
            // Logs the requested cfgid even when it was the id that failed to match, then returns
            // null.
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_GetByCfgId;
        /// <summary>
        /// Always returns a new list, which is empty when no row carries that cfg_id, and keeps the
        /// order of the config list.
        /// </summary>
        public static List<HolidayJrSign_info> GetByCfgId(string cfgid) {
            DelegateBridge __Hotfix0_GetByCfgId = HolidayJrSign_info.__Hotfix0_GetByCfgId;
            if (__Hotfix0_GetByCfgId != null) {
                return __Hotfix0_GetByCfgId.__Gen_Delegate_Imp481(cfgid);
            }
            HolidayJrSign_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayJrSign_info>();
            List<HolidayJrSign_info> list = new List<HolidayJrSign_info>();
            for (int i = 0; i < configList.Length; i++) {
                HolidayJrSign_info item = configList[i];
                if (cfgid == item.cfg_id) {
                    list.Add(item);
                }
            }
            return list;
        }
        
        static DelegateBridge __Hotfix0_GetByIndexCfgId;
        /// <summary>
        /// Needs an exact match on both fields. Passing null for cfgid finds only rows whose cfg_id
        /// is null, not every row.
        /// </summary>
        public static HolidayJrSign_info GetByIndexCfgId(int index, string cfgid) {
            DelegateBridge __Hotfix0_GetByIndexCfgId = HolidayJrSign_info.__Hotfix0_GetByIndexCfgId;
            if (__Hotfix0_GetByIndexCfgId != null) {
                return __Hotfix0_GetByIndexCfgId.__Gen_Delegate_Imp480(index, cfgid);
            }
            HolidayJrSign_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayJrSign_info>();
            foreach (HolidayJrSign_info item in configList) {
                if (cfgid == item.cfg_id && index == item.index) {
                    return item;
                }
            }
            // The log joins index and cfgid with "@"; for example, index 2 and "s1" print as 2@s1.
            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }
        
        static DelegateBridge __Hotfix0_assemble;
        public override bool assemble() {
            DelegateBridge __Hotfix0_assemble = HolidayJrSign_info.__Hotfix0_assemble;
            if (__Hotfix0_assemble != null) {
                return __Hotfix0_assemble.__Gen_Delegate_Imp16(this);
            }
            // Looks up the gift by its numeric key before the icon fallback on the next line reads
            // gift.icon.
            gift = Singleton<GameConfigManager>.Instance.GetConfigByKey<Gift_info>(gift_id);
            // Only an icon equal to string.Empty is replaced; a null or non-empty icon stays as it
            // is.
            icon = ((icon != string.Empty) ? icon : gift.icon);
            return true;
        }
        
        /// <summary>
        /// Lets a bridge that overrides assemble call the base implementation.
        /// </summary>
        private bool __callBase_assemble() {
            return base.assemble();
        }
    }
}
