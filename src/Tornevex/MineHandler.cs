/*
 * Updates mine state, and only when ret is 0.
 */
namespace Tornevex
{
    public class MineHandler : HandlerBase
    {
        public void on_S2C_MineLoadMyInfo(cs.S2C_MineLoadMyInfo data)
        {
            if (data.ret == 0)
            {
                // The beryl amount is set to the server value, not added to the current amount.
                Singleton<MoneyData>.Instance.SetBeryl(data.beryl);
            }
        }

        public void on_S2C_MineOccupy(cs.S2C_MineOccupy data)
        {
            if (data.ret == 0)
            {
                // Each successful occupy counts one RoyalMine task.
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.RoyalMine, 1);
            }
        }
    }
}
