/*
 * Wraps the offline gold in a BigInteger and stores it together with the offline time.
 */
namespace Tornevex
{
    public class OfflineGoldHandler : HandlerBase
    {
        public void on_S2C_OfflineGoldShow(cs.S2C_OfflineGoldShow data)
        {
            BigInteger gold = new BigInteger(data.gold);
            Singleton<OfflineData>.Instance.SetTime(data.off_time);
            Singleton<OfflineData>.Instance.SetGold(gold);
        }
    }
}
