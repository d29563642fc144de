/*
 * Keeps the player's three altars in step with server replies to rob, load, add-exp and
 * change-group requests. Rob replies update counts locally and load replies overwrite one altar's
 * record. The add-exp and change-group replies ask the server to reload altar info instead of
 * changing anything here.
 */
using cs;

namespace Tornevex
{
    public class AltarHandler : HandlerBase
    {
        public void on_S2C_AltarRob(S2C_AltarRob data)
        {
            if (data.ret == 0)
            {
                // A rob is counted whether or not it was won; only a win (win == 1) adds the
                // reported amount to that altar's exp and raises EVT_ALTAR_EXP.
                GlobalVar.Me.altarData.robNum--;
                if (data.win == 1)
                {
                    Singleton<SMData>.Instance.GetAltarInfo((EM_AltarType)data.em_altarType).exp += data.num;
                    Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ALTAR_EXP, data.em_altarType);
                }
                //节日消费返利
                Singleton<HolidayData>.Instance.AddTimes(EM_HolidayType.ALTAR_ROB_TIMES, 1);
                // Each successful rob also credits the configured holiday exchange amount.
                Singleton<HolidayData>.Instance.AddJrExchangeMoney(GameConst_info.GetIntValue("HOLIDAY_JREXCHANGE_MONEY_REWARD"));
                //任务
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.TempleFight, 1);
            }        
        }

        public void on_S2C_AltarLoadInfo(S2C_AltarLoadInfo data)
        {
            if (data.ret == 0)
            {
                // The type picks which of sun, gold or soul receives the values; any other type is
                // ignored.
                switch ((EM_AltarType)data.em_altarType)
                {
                    case EM_AltarType.SUN_TYPE:
                        GlobalVar.Me.altarData.sun.exp = data.exp;
                        GlobalVar.Me.altarData.sun.stoneNum = (int)data.cur_num;
                        GlobalVar.Me.altarData.sun.cdTime = data.cd_time;
                        break;
                    case EM_AltarType.GOLD_TYPE:
                        GlobalVar.Me.altarData.gold.exp = data.exp;
                        GlobalVar.Me.altarData.gold.stoneNum = (int)data.cur_num;
                        GlobalVar.Me.altarData.gold.cdTime = data.cd_time;
                        break;
                    case EM_AltarType.SOUL_TYPE:
                        GlobalVar.Me.altarData.soul.exp = data.exp;
                        GlobalVar.Me.altarData.soul.stoneNum = (int)data.cur_num;
                        GlobalVar.Me.altarData.soul.cdTime = data.cd_time;
                        break;
                    default:
                        break;
                }
            }
        }

        public void on_S2C_AltarAddExp(S2C_AltarAddExp data)
        {
            if (data.ret == 0)
            {
                // Rather than adding exp locally, a fresh load request is sent, and its reply is
                // applied by on_S2C_AltarLoadInfo.
                Singleton<SMData>.Instance.C2S_AltarLoadInfo();
                //任务
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.TempleExp, 1);
            }
        }

        public void on_S2C_AltarChangeGroup(S2C_AltarChangeGroup data)
        {
            if (data.ret == 0)
            {
                Singleton<SMData>.Instance.C2S_AltarLoadInfo();
            }
        }
    }
}
