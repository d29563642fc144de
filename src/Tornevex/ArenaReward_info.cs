/*
 * Config row mapping an inclusive rank range to a reward list; GetByRank scans all rows for the
 * range that holds a rank, and assemble turns item_info into the items list.
 */
using System;
using System.Collections.Generic;
namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/arena_reward_info", StructType = "map", IDName = "id")]
    public class ArenaReward_info : GameConfigBase
    {
        #region 变量
        public int id;
        public int start;
        public int end;
        public string item_info;
        [NonSerialized] public List<ItemDetailInfo> items;
        #endregion

        public static ArenaReward_info Get(int id)
        {
            return GameConfigManager.Instance.GetConfigByKey<ArenaReward_info>(id);
        }

        /// <summary>
        /// Returns the first row, in map iteration order, with start &lt;= rank &lt;= end, e.g.
        /// rank 5 matches start 1 end 10; null when no range holds the rank, and overlapping ranges
        /// resolve to whichever row comes first.
        /// </summary>
        public static ArenaReward_info GetByRank(int rank)
        {
            foreach (var item in GameConfigManager.Instance.GetConfigMap<ArenaReward_info>())
            {
                if (item.Value.start <= rank && item.Value.end >= rank)
                {
                    return item.Value;
                }
            }
            return null;
        }

        public override bool assemble()
        {
            items = ItemUtils.GetItemDetailInfos(item_info);
            return true;
        }

    }

}
