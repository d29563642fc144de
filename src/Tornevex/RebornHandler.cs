/*
 * Applies server results for rebirth and auto-fight. A normal reborn clears both UI layers and
 * shows the rebirth tip. It then records the rebirth time and count and tells each data model to
 * reset, then restarts level fighting. A super reborn leaves the panels and most models alone and
 * instead credits the reward block from the packet. The three auto-fight messages only hand that
 * reward block to the auto-fight model; a jump also sets the current level.
 */
namespace Tornevex
{
	using System;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class RebornHandler : HandlerBase
	{
		public RebornHandler()
		{
		}

		public void on_S2C_Reborn(cs.S2C_Reborn data)
		{
			// Closes the waiting indicator before any panel work. The reset calls that follow do
			// not check a result code, so the packet itself means the rebirth happened.
			Singleton<PopManager>.Instance.CloseWaiting();
			GlobalVar.LayerUI.PopAllPanel();
			GlobalVar.LayerMenu.PopAllPanel();
			GlobalVar.LayerUI.PushPanel<UIRebornTip>();
			Singleton<StatisticsData>.Instance.SetRebornTime(Singleton<TimeUtils>.Instance.serverTime);
			Singleton<StatisticsData>.Instance.AddRobornTimes();
			Singleton<MoneyData>.Instance.OnReborn();
			Singleton<SkillData>.Instance.OnReborn();
			Singleton<LevelData>.Instance.OnReborn();
			Singleton<TaskData>.Instance.OnReborn();
			Singleton<StatisticsData>.Instance.OnReborn();
			Singleton<PetData>.Instance.OnReborn();
			Singleton<OfflineData>.Instance.OnReborn();
			Singleton<EquipData>.Instance.OnReborn();
			Singleton<FightManager>.Instance.LevelFightStart();
			Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.Reborn, 1);
		}

		/// <summary>
		/// Resets only tasks and pets, unlike the full rebirth above, and credits gold, stones,
		/// cards and boss kills from the reward info.
		/// </summary>
		public void on_S2C_SuperReborn(cs.S2C_SuperReborn data)
		{
			Singleton<PopManager>.Instance.CloseWaiting();
			Singleton<StatisticsData>.Instance.SetRebornTime(Singleton<TimeUtils>.Instance.serverTime);
			Singleton<StatisticsData>.Instance.AddRobornTimes();
			Singleton<TaskData>.Instance.OnReborn();
			Singleton<PetData>.Instance.OnSuperReborn();
			BigInteger num = new BigInteger(data.rebornRewardDataInfo.level_gold);
			Singleton<MoneyData>.Instance.AddGold(num);
			num = new BigInteger(data.rebornRewardDataInfo.off_gold);
			Singleton<MoneyData>.Instance.AddGold(num);
			// The order matters: all current stone is converted to soul before the stone balance
			// is zeroed, and only then are the level and pet stone rewards added. Reversing these
			// steps would convert zero or the new rewards instead.
			Singleton<MoneyData>.Instance.AddSoul(Singleton<MoneyData>.Instance.GetStone());
			Singleton<MoneyData>.Instance.SetStone(0L);
			Singleton<MoneyData>.Instance.AddStone(data.rebornRewardDataInfo.level_stone);
			Singleton<MoneyData>.Instance.AddStone(data.rebornRewardDataInfo.pet_stone);
			ItemUtils.AppendItemInfos(data.rebornRewardDataInfo.cards);
			Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.Reborn, 1);
			Singleton<TaskData>.Instance.AddKillBoxTimes(data.rebornRewardDataInfo.gold_boss_count);
		}

		public void on_S2C_AutoFightCancel(cs.S2C_AutoFightCancel data)
		{
			Singleton<AutofightModel>.Instance.SetAutoFightRewards(data.rebornRewardDataInfo);
		}

		public void on_S2C_AutoFightJump(cs.S2C_AutoFightJump data)
		{
			Singleton<AutofightModel>.Instance.SetAutoFightRewards(data.rebornRewardDataInfo);
			Singleton<LevelData>.Instance.SetCurLevel(data.level);
		}

		public void on_S2C_AutoFightOver(cs.S2C_AutoFightOver data)
		{
			// Only the over message checks ret; cancel and jump store their rewards
			// unconditionally.
			if (data.ret == 0)
			{
				Singleton<AutofightModel>.Instance.SetAutoFightRewards(data.rebornRewardDataInfo);
			}
		}
	}
}
