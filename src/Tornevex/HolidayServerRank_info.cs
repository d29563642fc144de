/*
 * Describes one row of a holiday server ranking table: an id plus an item_info string, which
 * assemble turns into an ItemDetailInfo through ItemUtils. Get returns the first row with the
 * given id from GameConfigManager's list. As elsewhere, a non-null static DelegateBridge takes
 * over each method.
 */
using System;
using XLua;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/holiday_server_rank_info", StructType = "list")]
    public class HolidayServerRank_info : GameConfigBase
    {
        /// <summary>
        /// id
        /// </summary>
        public int id;

        /// <summary>
        /// item_info
        /// </summary>
        public string item_info;

        /// <summary>
        /// Built from item_info by assemble and excluded from serialization.
        /// </summary>
        [NonSerialized]
        public ItemDetailInfo item;

        static DelegateBridge _c__Hotfix0_ctor;
        
        public HolidayServerRank_info() {
            DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
            if (__Hotfix0_ctor != null) {
                __Hotfix0_ctor.__Gen_Delegate_Imp4(this);
                return;
            }
        }
        
        static DelegateBridge __Hotfix0_Get;
        /// <summary>
        /// The row has no cfg_id, so only id is compared. When nothing matches, the method returns
        /// null and logs nothing.
        /// </summary>
        public static HolidayServerRank_info Get(int id) {
            DelegateBridge __Hotfix0_Get = HolidayServerRank_info.__Hotfix0_Get;
            if (__Hotfix0_Get != null) {
                return __Hotfix0_Get.__Gen_Delegate_Imp492(id);
            }
            HolidayServerRank_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayServerRank_info>();
            foreach (HolidayServerRank_info item in configList) {
                if (id == item.id) {
                    return item;
                }
            }
            return null;
        }
        
        static DelegateBridge __Hotfix0_assemble;
        public override bool assemble() {
            DelegateBridge __Hotfix0_assemble = HolidayServerRank_info.__Hotfix0_assemble;
            if (__Hotfix0_assemble != null) {
                return __Hotfix0_assemble.__Gen_Delegate_Imp16(this);
            }
            // Parsing of item_info, and the result for text it cannot parse, is left to
            // ItemUtils.GetItemDetailInfo.
            item = ItemUtils.GetItemDetailInfo(item_info);
            return true;
        }
        
        private bool __callBase_assemble() {
            return base.assemble();
        }
    }
}
