/*
 * Reports whether any function in FunctionData.listFuncs currently has a red point, stopping at
 * the first one found.
 */
namespace Tornevex
{
    public class ActivityData : Singleton<ActivityData>
    {
        public ActivityData()
        {
        }

        public bool IsShowRedDot()
        {
            foreach (var item in FunctionData.listFuncs)
            {
                if (Singleton<FunctionData>.Instance.HasRedPoint(item))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
