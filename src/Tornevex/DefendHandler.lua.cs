/*
 * Applies the effects of defend-mode server messages to shared singleton data. Each method first
 * checks its static XLua DelegateBridge. When a bridge is bound, the call goes to it with this and
 * the message, and the C# body is skipped.
 */
using UnityEngine;
using XLua;


namespace Tornevex
{
    public class DefendHandler : HandlerBase
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_DefendGetFinalReward;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_DefendStart;

        public DefendHandler()
        {
            XLua.DelegateBridge _gen_ret2 = _c__Hotfix0_ctor;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }

        public void on_S2C_DefendGetFinalReward(cs.S2C_DefendGetFinalReward data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_DefendGetFinalReward;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // With no hotfix bound, each call runs CostFightTimes and adds one holiday
            // DEFEND_TIMES count. It also adds the HOLIDAY_JREXCHANGE_MONEY_REWARD config value as
            // exchange money and one CastleDefend weapon-task count. It then passes maxScore to
            // SetRaidCount and raidEndTime to SetRaidLeftTime, and no ret check gates any of this.
            Singleton<DefendData>.Instance.CostFightTimes();
            Singleton<HolidayData>.Instance.AddTimes(cs.EM_HolidayType.DEFEND_TIMES, 1);
            Singleton<HolidayData>.Instance.AddJrExchangeMoney(GameConst_info.GetIntValue("HOLIDAY_JREXCHANGE_MONEY_REWARD"));
            Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.CastleDefend, 1);
            Singleton<DefendData>.Instance.SetRaidCount(data.maxScore);
            Singleton<DefendData>.Instance.SetRaidLeftTime(data.raidEndTime);

        }

        public void on_S2C_DefendStart(cs.S2C_DefendStart data)
        {
            // Without a bound hotfix, this handler does nothing with the message.
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_DefendStart;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

        }


    }
}
