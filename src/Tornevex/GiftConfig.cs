/*
 * Holds gift rows keyed by id. In assemble, it expands the item_info text into item details
 * through ItemUtils and picks a display icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;


namespace Tornevex
{
    /// <summary>
    /// 礼包配置
    /// </summary>
    [ConfigAnnotation(FileName = "dbc/gift_info", StructType = "map", IDName = "id")]
    [Serializable]
    public class Gift_info : GameConfigBase
    {
        public int id;
        public string item_info;

        [NonSerialized]
        public List<ItemDetailInfo> items;
        [NonSerialized]
		public string icon;
		
		public static Gift_info Get(int id)
		{
			return Singleton<GameConfigManager>.Instance.GetConfigByKey<Gift_info>(id);
		}
		
        public override bool assemble()
        {
            items = ItemUtils.GetItemDetailInfos(item_info);

            // A gift with exactly one item shows that item's icon; any other count, including
            // zero, uses the fixed box icon.
            icon = items.Count == 1 ? items[0].icon : "UGUI/icon/box/icon_box_1";
            
            return true;
        }
    }
}
