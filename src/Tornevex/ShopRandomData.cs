/*
 * Holds the random-shop config and the refresh prices from GameConst_info. It also turns an item's
 * stored count into the reward text to display. Soul stone and runic items are scaled by the
 * player's progress; all other types show the count unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Tornevex
{
public class ShopRandomData : Singleton<ShopRandomData>
{
    Dictionary<object, ShopRandom_info> cDatas;
    public bool isFullScreen;
    public ShopRandomData()
    {
        cDatas = GameConfigManager.Instance.GetConfigMap<ShopRandom_info>();
    }

    public Dictionary<object, ShopRandom_info> GetAllShopRandomConfigs()
    {
        return cDatas;
    }

    public int GetBlackRefreshCost()
    {
        // Reads entry 0 of the constant and cast to int, which drops any fraction.
        return (int)GameConst_info.GetValue("R_STORE_MYSTERY_PRICE", 0);
    }

    public int GetArenaRefreshCost()
    {
        return (int)GameConst_info.GetValue("R_STORE_ARENA_PRICE", 0);
    }

    public int GetGuildRefreshCost()
    {
        return (int)GameConst_info.GetValue("R_STORE_GUILD_PRICE", 0);
    }

    public string GetRewardValue(ItemDetailInfo item)
    {
        string value = string.Empty;
        switch (item.type)
        {
            case cs.EM_ItemType.ITEM_BUFF:
                {
                    value = item.count;
                    break;
                }
            case cs.EM_ItemType.ITEM_GOLD:
                {
                    value = item.count;
                    break;
                }
            case cs.EM_ItemType.ITEM_SOUL_STONE:
                {
                    // The max level is rounded down to a multiple of 5, so 23 becomes 20. The soul
                    // reward for that level is multiplied by the count and raised to at least 1;
                    // int.Parse throws on a non-numeric count.
                    int maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel() / 5 * 5;
                    int val = (int)(Singleton<LevelData>.Instance.GetPrimalHeroSoulRewards(maxLevel) * int.Parse(item.count));
                    val = val < 1 ? 1 : val;
                    value = val.ToString();
                    break;
                }
            case cs.EM_ItemType.ITEM_RUNIC_NUM:
                {
                    int copyNum = GameConst_info.GetCount("COMMON_FRAME_NUM");
                    int maxCopyLevel = Singleton<CardCopyData>.Instance.GetMAXCopyLevel();
                    // The copy level is capped at copyNum - 1 so the index stays within the
                    // constant's entries; for example copyNum 10 with max copy level 15 gives
                    // index 9.
                    int fCopyLevel = Math.Min(copyNum - 1, maxCopyLevel);
                    int fRewardNum = (int)GameConst_info.GetValue("COMMON_FRAME_NUM", fCopyLevel) * int.Parse(item.count);
                    value = fRewardNum.ToString();
                    break;
                }
            default:
                {
                    value = item.count;
                    break;
                }
        }

        return value;
    }

}
}
