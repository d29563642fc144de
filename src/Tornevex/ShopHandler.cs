/*
 * Applies shop replies to local state after the server accepts a purchase. The three random-shop
 * buys share one pattern. Each looks up the slot by the server's index, charges that shop's
 * currency, marks the slot bought, grants the item and counts a shopping task for its shop.
 * ShopBuy branches on the shop row's type_get to grant a buff, gold or a pet after charging money.
 * ChargePush handles recharge notices without a result check: it applies index-specific buffs or
 * first-pay state, then always records the total charge, added money and a recharge task count.
 */
namespace Tornevex
{
	using System;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class ShopHandler : HandlerBase
	{
		public ShopHandler()
		{
		}

		public void on_S2C_RandomShopArenaShopBuy(cs.S2C_RandomShopArenaShopBuy data)
		{
			if (data.ret == 0)
			{
				// The index is one-based: index 1 reads arena_list[0], and an index of 0 or past
				// the list end would throw.
				cs.RandomShopItemInfo randomShopItemInfo = GlobalVar.Me.randomShopData.arena_list[data.index - 1];
				ShopRandom_info shopRandom_info = ShopRandom_info.Get(randomShopItemInfo.id);
				// Each shop spends its own currency: arena uses defeat, guild uses honour, and the
				// black shop uses money. A status of 1 on the slot marks it as bought.
				Singleton<MoneyData>.Instance.CostDefeat(shopRandom_info.price);
				randomShopItemInfo.status = 1;
				cs.ItemInfo itemInfo = ItemUtils.GetItemInfo(shopRandom_info.item_info);
				ItemUtils.AppendItemInfo(itemInfo);
				Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.ArenaShopping, 1);
			}
		}

		public void on_S2C_RandomShopGuildShopBuy(cs.S2C_RandomShopGuildShopBuy data)
		{
			if (data.ret == 0)
			{
				cs.RandomShopItemInfo randomShopItemInfo = GlobalVar.Me.randomShopData.guild_list[data.index - 1];
				ShopRandom_info shopRandom_info = ShopRandom_info.Get(randomShopItemInfo.id);
				Singleton<MoneyData>.Instance.CostHonour(shopRandom_info.price);
				randomShopItemInfo.status = 1;
				cs.ItemInfo itemInfo = ItemUtils.GetItemInfo(shopRandom_info.item_info);
				ItemUtils.AppendItemInfo(itemInfo);
				Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.GuildShopping, 1);
			}
		}

		public void on_S2C_RandomShopBlackShopBuy(cs.S2C_RandomShopBlackShopBuy data)
		{
			if (data.ret == 0)
			{
				cs.RandomShopItemInfo randomShopItemInfo = GlobalVar.Me.randomShopData.black_list[data.index - 1];
				ShopRandom_info shopRandom_info = ShopRandom_info.Get(randomShopItemInfo.id);
				Singleton<MoneyData>.Instance.CostMoney(shopRandom_info.price);
				randomShopItemInfo.status = 1;
				cs.ItemInfo itemInfo = ItemUtils.GetItemInfo(shopRandom_info.item_info);
				ItemUtils.AppendItemInfo(itemInfo);
				Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.MysteryShopping, 1);
			}
		}

		public void on_S2C_ShopFirstBuyReward(cs.S2C_ShopFirstBuyReward data)
		{
			if (data.ret == 0)
			{
				Singleton<PetData>.Instance.GetNewBB(20002);
				// Grants a fixed pet id and moves the first-pay state to 2.
				Singleton<ShopData>.Instance.SetFirstPayState(2);
			}
		}

		public void on_S2C_ShopBuy(cs.S2C_ShopBuy data)
		{
			if (data.ret == 0)
			{
				Shop_info shop_info = Shop_info.Get(data.id);
				// Only types 1, 2, 3 and 5 act; any other type_get value leaves state unchanged.
				switch (shop_info.type_get)
				{
				case 1:
					// The id check comes first, so money is charged only when id is 13; other
					// type-1 ids do nothing.
					if (data.id == 13 && Singleton<MoneyData>.Instance.CostMoney(shop_info.price))
					{
						Singleton<BuffData>.Instance.SetCardBuffLeftTime();
					}
					break;
				case 2:
					if (Singleton<MoneyData>.Instance.CostMoney(shop_info.price))
					{
						Singleton<ShopData>.Instance.AddBuyGoldTimes();
						// reward_value counts hours: a value of 2 gives 7200 seconds, which
						// CalGoldCount turns into a gold amount.
						int seconds = 3600 * shop_info.reward_value;
						BigInteger num = Singleton<ShopData>.Instance.CalGoldCount(seconds);
						Singleton<MoneyData>.Instance.AddGold(num);
					}
					break;
				case 3:
					if (Singleton<MoneyData>.Instance.CostMoney(shop_info.price))
					{
						Singleton<BuffData>.Instance.SetStoneBuffLeftTime();
					}
					break;
				case 5:
					if (Singleton<MoneyData>.Instance.CostMoney(shop_info.price))
					{
						Singleton<PetData>.Instance.GetNewBB(shop_info.reward_value);
					}
					break;
				}
			}
		}

		public void on_S2C_ChargePush(cs.S2C_ChargePush data)
		{
			int index = data.index;
			Shop_info byIndex = Shop_info.GetByIndex(index);
			switch (byIndex.type_get)
			{
			case 1:
				// Index 21 charges money before setting the card buff. Indexes 22 and 23 set their
				// card timers with no charge.
				if (index == 21 && Singleton<MoneyData>.Instance.CostMoney(byIndex.price))
				{
					Singleton<BuffData>.Instance.SetCardBuffLeftTime();
				}
				if (index == 22)
				{
					Singleton<BuffData>.Instance.SetNormalCardLeftTime();
				}
				if (index == 23)
				{
					Singleton<BuffData>.Instance.SetSuperCardLeftTime();
				}
				break;
			case 4:
				// Type 4 rows are recharge tiers. is_first equal to 1 unlocks the first-pay
				// reward, and the tier's charge count rises either way.
				if (data.is_first == 1)
				{
					Singleton<ShopData>.Instance.SetFirstPayCanGet();
				}
				Singleton<ShopData>.Instance.AddChargeTimesByIndex(byIndex.index);
				break;
			}
			// These steps run for every charge notice, whatever the row type.
			Singleton<ShopData>.Instance.SetTotalCharge(data.total_charge);
			if (data.add_money > 0L)
			{
				Singleton<MoneyData>.Instance.AddMoney(data.add_money);
			}
			Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.Recharge, 1);
		}
	}
}
