/*
 * Applies weapon gem refinement, level transfer, advancement and stone purchases to local data
 * after the server reports success. Both refine paths raise each listed gem by one level and
 * broadcast a damage-stat change; the transfer also signals a gem change.
 */
namespace Tornevex
{
	using System;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class WeaponHandler : HandlerBase
	{
		public WeaponHandler()
		{
		}

		public void on_S2C_WeaponBatchRefine(cs.S2C_WeaponBatchRefine data)
		{
			if (data.ret == 0)
			{
				// Each listed id costs one weapon gem: three ids take 3 from the gem count. A
				// repeated id is charged and raised once per occurrence.
				Singleton<MoneyData>.Instance.SetWeaponGem(Singleton<MoneyData>.Instance.GetWeaponGem() - data.ids.Count);
				using (List<int>.Enumerator enumerator = data.ids.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						int num = enumerator.Current;
						int gemLv = Singleton<WeaponData>.Instance.GetGemLv(num);
						Singleton<WeaponData>.Instance.SetGemLv(num, gemLv + 1);
					}
				}
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
			}
		}

		public void on_S2C_WeaponBatchTransRefine(cs.S2C_WeaponBatchTransRefine data)
		{
			if (data.ret == 0)
			{
				int srcId = data.srcId;
				int gemLv = Singleton<WeaponData>.Instance.GetGemLv(srcId);
				int num = 0;
				// Type 0 is the paid transfer, charged in money. Any other type uses the free
				// count and spends weapon refinement instead.
				if (data.type == 0)
				{
					num = Singleton<WeaponData>.Instance.ChangeMoneyCount(srcId);
					Singleton<MoneyData>.Instance.CostMoney(Singleton<WeaponData>.Instance.TransCost(srcId));
				}
				else
				{
					num = Singleton<WeaponData>.Instance.ChangeFreeCount(srcId);
					Singleton<MoneyData>.Instance.CostWeaponRefinement(num);
				}
				// The source gem loses the transferred levels. For example, level 5 with a count
				// of 2 becomes 3, and each listed target then gains one level.
				Singleton<WeaponData>.Instance.SetGemLv(srcId, gemLv - num);
				using (List<int>.Enumerator enumerator = data.ids.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						int num2 = enumerator.Current;
						int gemLv2 = Singleton<WeaponData>.Instance.GetGemLv(num2);
						Singleton<WeaponData>.Instance.SetGemLv(num2, gemLv2 + 1);
					}
				}
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GEM_CHANGE, null);
				Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
			}
		}

		public void on_S2C_WeaponAdvanceOne(cs.S2C_WeaponAdvanceOne data)
		{
			if (data.ret == 0)
			{
				// The reply's bless value is stored first. On success it is cleared to 0 and the
				// advance level rises by one.
				Singleton<WeaponData>.Instance.SetBlessValue(data.bless_value);
				if (data.is_success == 1)
				{
					Singleton<WeaponData>.Instance.SetBlessValue(0);
					Singleton<WeaponData>.Instance.AddWeaponAdvanceLevel(1);
				}
			}
		}

		public void on_S2C_WeaponBuyAdvanceStone(cs.S2C_WeaponBuyAdvanceStone data)
		{
			if (data.ret == 0)
			{
				Singleton<MoneyData>.Instance.AddWeaponAdvanceStone(data.count);
			}
		}
	}
}
