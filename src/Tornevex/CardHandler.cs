/*
 * Counts each successful card advance or talent upgrade as one step of the same UpGod weapon task;
 * failed replies change nothing.
 */
using cs;

namespace Tornevex
{
    public class CardHandler : HandlerBase
    {
        public void on_S2C_CardAdvance(S2C_CardAdvance data)
        {
            if (data.ret == 0)
            {
                //任务
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.UpGod, 1);
            }
        }

        public void on_S2C_CardTalentUp(S2C_CardTalentUp data)
        {
            if (data.ret == 0)
            {
                //任务
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.UpGod, 1);
            }
        }
    }
}
