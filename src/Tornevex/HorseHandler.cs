/*
 * Applies the results of horse advancement and advance-stone purchases, and each handler acts only
 * when ret is 0.
 */
namespace Tornevex
{
    public class HorseHandler : HandlerBase
    {
        public void on_S2C_HorseAdvanceOne(cs.S2C_HorseAdvanceOne data)
        {
            if (data.ret == 0)
            {
                // The server's bless value is stored first. On success it is reset to 0 and the
                // level rises by one. Every accepted attempt, whether it succeeds or not, counts
                // one UpHorse task.
                Singleton<HorseData>.Instance.SetBlessValue(data.bless_value);

                if (data.is_success == 1)
                {
                    Singleton<HorseData>.Instance.SetBlessValue(0);
                    Singleton<HorseData>.Instance.AddHorseAdvanceLevel(1);
                }

                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.UpHorse, 1);
            }
        }

        public void on_S2C_HorseBuyAdvanceStone(cs.S2C_HorseBuyAdvanceStone data)
        {
            if (data.ret == 0)
            {
                Singleton<MoneyData>.Instance.AddHorseAdvanceStone(data.count);
            }
        }
    }
}
