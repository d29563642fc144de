/*
 * Config row tying a box_id to a rate and a reward list; GetBuyBoxId finds the row for a box_id
 * and assemble parses item_info into items.
 */
using System;
using System.Collections.Generic;
namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/box_info", StructType = "map", IDName = "id")]
    public class Box_info : GameConfigBase
    {
        #region 变量
        public int id;
        public int box_id;
        public int rate;
        public string item_info;
        [NonSerialized] public List<ItemDetailInfo> items;
        #endregion

        public static Box_info Get(int id)
        {
            return GameConfigManager.Instance.GetConfigByKey<Box_info>(id);
        }

        /// <summary>
        /// Linear scan over all rows returning the first whose box_id matches, or null; if several
        /// rows share a box_id, only one of them is ever returned.
        /// </summary>
        public static Box_info GetBuyBoxId(int boxId)
        {
            foreach (var item in GameConfigManager.Instance.GetConfigMap<Box_info>().Values)
            {
                if (item.box_id == boxId)
                {
                    return item;
                }
            }
            return null;
        }

        public static void Dumplicate(Box_info info)
        {
            foreach (var item in info.items)
            {

            }

        }

        public override bool assemble()
        {
            items = ItemUtils.GetItemDetailInfos(item_info);
            return true;
        }

    }

}
