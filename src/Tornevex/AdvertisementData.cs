/*
 * Tracks a countdown configured by ADS_DOUBLE_TIME and ADS_DOUBLE_MAX_TIME. startTime and leftTime
 * snapshot the remaining amount, GetRealLeftTime subtracts the time elapsed since then, and Add
 * extends the countdown up to the cap.
 */
namespace Tornevex
{
    public class AdvertisementData : Singleton<AdvertisementData>
    {
        public long startTime;
        public long leftTime;

        public long GetRealLeftTime()
        {
            var time = GameUtils.GetTimeStamp(true);
            var realLeftTime = leftTime - (time - startTime);
            if (realLeftTime < 0) realLeftTime = 0;
            return realLeftTime;
        }

        public void Add()
        {
            // Adds ADS_DOUBLE_TIME to what is left and restarts the clock at now. For example,
            // 3000 left plus 1800 with a cap of 4000 gives 4800, which is then trimmed to 4000.
            leftTime = GetRealLeftTime() + GameConst_info.GetIntValue("ADS_DOUBLE_TIME");
            var ct = GameUtils.GetTimeStamp(true);
            startTime = ct;
            var left = GameConst_info.GetIntValue("ADS_DOUBLE_MAX_TIME") - (leftTime - (ct - startTime));
            if (left < 0)
            {
                leftTime = GameConst_info.GetIntValue("ADS_DOUBLE_MAX_TIME");
                startTime = ct;
            }
        }

        public bool IsDouble()
        {
            return GetRealLeftTime() > 0;
        }

        public bool IsDoubleMoreVedio()
        {
            var left = GameConst_info.GetIntValue("ADS_DOUBLE_MAX_TIME") - GetRealLeftTime();
            return left > 1 * 3600;
        }
    }
}
