/*
 * Applies a successful achievement-reward reply by adding the reward item to the player's items,
 * then advancing or closing the matching achievement track and notifying listeners. A nonzero ret
 * leaves all state untouched.
 */
using UnityEngine;
using cs;

namespace Tornevex
{
    public class AchievementHandler : HandlerBase
    {
        public void on_S2C_AchievementGetReward(S2C_AchievementGetReward data)
        {
            if (data.ret == 0)
            {


                Achievement_info info = Achievement_info.Get(data.id);
                //item_info
                ItemInfo item = ItemUtils.GetItemInfo(info.item_info);
                ItemUtils.AppendItemInfo(item);

                AchievementUnitInfo main = null;
                // Picks the player's achievement entry that has the same type as the rewarded
                // config; if several share that type, the last one in the list wins.
                foreach (var iter in GlobalVar.Me.achievementData.achievements)
				{
					if (iter.type == info.type)
					{
                        main = iter;
					}
				}
                int totalCount = Singleton<AchievementData>.Instance.GetCountById(info.id);
                // The index counts up toward the total number of achievements for this id.
                if (main.index < totalCount)
                {
                    main.index = main.index + 1;
                    main.status = 1; //hot
                }
                else
                {
                    main.status = 3; //over
                }
                //扫描一遍发一次通知
                Singleton<AchievementData>.Instance.OnByType(main.type);

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACHIVEMENT,null);
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);

            }
        }
    }
}
