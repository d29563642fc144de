/*
 * Records boss drop data for each level and credits stone from gold-boss kills.
 */
using System.Collections.Generic;
namespace Tornevex
{
    public class LevelHandler : HandlerBase
    {
        public void on_S2C_FightGetBossSprite(cs.S2C_FightGetBossSprite data)
        {
            // Both dictionaries are keyed by level, so a repeat message for the same level
            // overwrites its earlier entry.
            Singleton<LevelData>.Instance.levelStoneDropData[data.level] = data.num;
            Singleton<LevelData>.Instance.levelCardsDropData[data.level] = data.cards;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_S2C_BOSS_DROP, data.level);
        }

        public void on_S2C_FightGoldBossKill(cs.S2C_FightGoldBossKill data)
        {
            // Kills that yield no stone are skipped with no popup. Otherwise the stone is added
            // and then shown as one tip item with type 1, id 90004 and the stone amount.
            if (data.stone > 0)
            {
                var itemList = new List<ItemDetailInfo>();

                Singleton<MoneyData>.Instance.AddStone(data.stone);
                var item = ItemUtils.GetItemDetailInfo(1, 90004, data.stone);

                itemList.Add(item);
                Singleton<PopManager>.Instance.ShowItemsTip(itemList);
            }
        }
    }
}
