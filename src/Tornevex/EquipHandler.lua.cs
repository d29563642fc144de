/*
 * Updates star levels and currencies after batch star operations reported by the server, then
 * dispatches EVT_STAR_CHANGE. Both handlers act only when ret is 0. Both defer fully to a bound
 * XLua hotfix when one is set.
 */
using System;
using UnityEngine;
using XLua;


namespace Tornevex
{
    public class EquipHandler : HandlerBase
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_MagicBatchDJ;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_MagicBatchTransDJ;


        public EquipHandler()
        {
            XLua.DelegateBridge _gen_ret2 = _c__Hotfix0_ctor;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }

        public void on_S2C_MagicBatchDJ(cs.S2C_MagicBatchDJ data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_MagicBatchDJ;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            if (data.ret == 0)
            {
                // The star balance drops by one per id in the list. For example, a star balance of
                // 10 with ids [A, B] becomes 8, and A and B each gain one level. A duplicated id
                // is re-read on each pass, so it rises once per occurrence.
                Singleton<MoneyData>.Instance.SetStar(Singleton<MoneyData>.Instance.GetStar() - data.ids.Count);
                foreach (var item in data.ids)
                {
                    var count = Singleton<EquipData>.Instance.GetStarLv(item);
                    Singleton<EquipData>.Instance.SetStarLv(item, count + 1);
                }

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_STAR_CHANGE);
            }
        }

        public void on_S2C_MagicBatchTransDJ(cs.S2C_MagicBatchTransDJ data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_MagicBatchTransDJ;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            if (data.ret == 0)
            {
                var srcId = data.srcId;
                var srcCount = Singleton<EquipData>.Instance.GetStarLv(srcId);
                var tempCount = 0;
                // Type 0 pays money at ChangeCost and takes ChangeMoneyCount levels from the
                // source. Any other type takes ChangeFreeCount levels and spends that same count
                // through CostStarTrans.
                if (data.type == 0)
                {
                    tempCount = Singleton<EquipData>.Instance.ChangeMoneyCount(srcId);
                    Singleton<MoneyData>.Instance.CostMoney(Singleton<EquipData>.Instance.ChangeCost(srcId));
                }
                else
                {
                    tempCount = Singleton<EquipData>.Instance.ChangeFreeCount(srcId);
                    Singleton<MoneyData>.Instance.CostStarTrans(tempCount);
                }

                // The source level is based on srcCount, read before the branch; for example, 5
                // minus a tempCount of 3 gives 2. If srcId also appears in ids, the loop below
                // then adds one on top of that.
                Singleton<EquipData>.Instance.SetStarLv(srcId, srcCount - tempCount);
                foreach (var item in data.ids)
                {
                    var count = Singleton<EquipData>.Instance.GetStarLv(item);
                    Singleton<EquipData>.Instance.SetStarLv(item, count + 1);
                }

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_STAR_CHANGE);
                // Task progress counts one per target id.
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.TransStar, data.ids.Count);
            }
        }


    }
}
