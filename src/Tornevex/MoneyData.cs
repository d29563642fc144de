/*
 * Holds the player's currencies and materials in memory and is the single place game code reads,
 * changes or spends them. Init copies each balance from GlobalVar.Me.moneyData into an encrypted
 * field, and it must run before any getter, or the getters return the fields' unset values. Nearly
 * every currency has four methods. Set stores the value and dispatches that currency's EM_Event so
 * listeners refresh. Add and Cost both go through Get and Set, and a Cost writes nothing and
 * returns false when the balance is too small. Power and star-soul values are not kept here: they
 * are read and written directly on GlobalVar.Me.taskData and GlobalVar.Me.shopData.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;


namespace Tornevex
{
	/// <summary>
	/// 玩家的货币数据
	/// <para>黄金、宝石、符石、金钱</para>
	/// </summary>
	public class MoneyData : Singleton<MoneyData>
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{
			// Each saved balance is converted into its wrapper type here. Gold is parsed through a
			// BigInteger, and soul and stone go through EncryptLong constructors. No events are
			// dispatched during Init, so UI listeners are not told about the loaded values.
			this.money = (EncryptInt)GlobalVar.Me.moneyData.money;
			this.gold = (EncryptBigInteger)new BigInteger(GlobalVar.Me.moneyData.gold);
			this.soul = new EncryptLong(GlobalVar.Me.moneyData.soul);
			this.stone = new EncryptLong(GlobalVar.Me.moneyData.stone);
			this.star = (EncryptInt)GlobalVar.Me.moneyData.star;
			this.honour = (EncryptInt)GlobalVar.Me.moneyData.honour;
			this.runic = (EncryptInt)GlobalVar.Me.moneyData.runic;
			this.beryl = (EncryptInt)GlobalVar.Me.moneyData.beryl;
			this.defeat = (EncryptInt)GlobalVar.Me.moneyData.defeat;
			this.spirit = (EncryptInt)GlobalVar.Me.moneyData.spirit;
			this.quintessence = (EncryptInt)GlobalVar.Me.moneyData.quintessence;
			this.gods = (EncryptInt)GlobalVar.Me.moneyData.gods;
			this.reborn = (EncryptInt)GlobalVar.Me.moneyData.reborn;
			this.life = (EncryptInt)GlobalVar.Me.moneyData.life;
			this.horseLevelStone = (EncryptInt)GlobalVar.Me.moneyData.horseLevelStone;
            this.horseAdvanceStone = (EncryptInt)GlobalVar.Me.moneyData.horseAdvanceStone;
            this.weaponAdvanceStone = (EncryptInt)GlobalVar.Me.moneyData.weaponAdvanceStone;
            this.weaponGem = (EncryptInt)GlobalVar.Me.moneyData.weaponGem;
            this.weaponRefinement = (EncryptInt)GlobalVar.Me.moneyData.weaponRefinement;
        }

		/// <summary>
		/// 获取金钱
		/// </summary>
		public int GetMoney()
		{
			// The cast back to int is the only way callers see the plain value; the field itself
			// stays in its wrapped form.
			return (int)this.money;
		}

		/// <summary>
		/// 设置金钱
		/// </summary>
		public void SetMoney(int value)
		{
			// Every change to money, including those from AddMoney and CostMoney, passes through
			// here, so EVT_MONEY fires once per change.
			this.money = (EncryptInt)value;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_MONEY, null);
		}

		/// <summary>
		/// 添加金钱
		/// </summary>
		public void AddMoney(int value)
		{
			// The sum is formed with EncryptInt's own + operator and then converted back to int
			// before SetMoney stores it.
			this.SetMoney((int)(this.money + (EncryptInt)value));
		}

		/// <summary>
		/// 消费金钱
		/// </summary>
		public bool CostMoney(int value)
		{
			bool result;
			// Money is the only currency in this class whose failed spend shows feedback to the
			// player; the other Cost methods just return false.
			if ((int)this.money >= value)
			{
				this.SetMoney((int)(this.money - (EncryptInt)value));
				result = true;
			}
			else
			{
				// The tip text comes from the localized "client_lang_info_name_Money_NoEnough"
				// template, formatted with the current money field. The title argument is an empty
				// string.
				Singleton<PopManager>.Instance.ShowTip(string.Empty, string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Money_NoEnough"), this.money), null);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取本身拥有的金币
		/// </summary>
		public BigInteger GetGold()
		{
			// When the stored gold compares equal to zero, the field is rebuilt from its own
			// string form before it is returned.
			if (this.gold == (EncryptBigInteger)0f)
			{
				this.gold = (EncryptBigInteger)new BigInteger((string)this.gold);
			}
			return (BigInteger)this.gold;
		}

		/// <summary>
		/// 设置玩家拥有的金币的量
		/// </summary>
		public void SetGold(BigInteger value)
		{
			this.gold = (EncryptBigInteger)value;
			// SetGold replaces the amount outright. AddGold, CostGold and OnReborn all end here,
			// so EVT_GOLD fires for each of them.
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GOLD, null);
		}

		/// <summary>
		/// 添加玩家身上金币的数量
		/// </summary>
		public void AddGold(BigInteger value)
		{
			// Only positive amounts are recorded in the lifetime gold statistics, so spending or a
			// zero add never lowers that total.
			if (value > 0)
			{
				Singleton<StatisticsData>.Instance.AddAllGold(value);
			}
			BigInteger gold = this.GetGold();
			BigInteger value2 = gold + value;
			this.SetGold(value2);
			// The achievement check runs after SetGold, so it sees the new total rather than the
			// old one.
			Singleton<AchievementData>.Instance.OnHaveGold();
		}

		/// <summary>
		/// 消费玩家身上指定数量的金币
		/// </summary>
		/// <param name="value">需要消费的金币的数量</param>
		public bool CostGold(BigInteger value)
		{
			// The difference is computed before the check. For example, holding 100 and costing
			// 150 gives -50, so nothing is stored and the method returns false.
			BigInteger gold = this.GetGold();
			BigInteger value2 = gold - value;
			bool result;
			if (value2 >= 0)
			{
				this.SetGold(value2);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取灵魂
		/// </summary>
		public long GetSoul()
		{
			return (long)this.soul;
		}
        
		/// <summary>
		/// 设置灵魂
		/// </summary>
		public void SetSoul(long num)
		{
			// Soul is also wrapped in EncryptLong, so it can go past the int range used by most
			// currencies here.
			this.soul = new EncryptLong(num);
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_SOUL, null);
			// A soul change raises EVT_DPS as well as EVT_SOUL, so anything showing the DPS figure
			// is refreshed whenever soul changes.
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
		}

		/// <summary>
		/// 添加灵魂
		/// </summary>
		public void AddSoul(long add)
		{
			this.SetSoul(this.GetSoul() + add);
		}

		/// <summary>
		/// 消耗灵魂
		/// </summary>
		public bool CostSoul(long value)
		{
			bool result;
			if (this.GetSoul() >= value)
			{
				this.SetSoul(this.GetSoul() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取符石
		/// </summary>
		public long GetStone()
		{
			return (long)this.stone;
		}

		/// <summary>
		/// 设置符石
		/// </summary>
		public void SetStone(long num)
		{
			this.stone = new EncryptLong(num);
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_STONE, null);
		}

		/// <summary>
		/// 添加符石
		/// </summary>
		public void AddStone(long add)
		{
			this.SetStone(this.GetStone() + add);
			// The task counter is given the raw add amount after the balance is stored. Unlike the
			// statistics call in AddGold, there is no sign check here.
			Singleton<TaskData>.Instance.AddStoneTimes(add);
		}

		/// <summary>
		/// 消耗符石
		/// </summary>
		public bool CostStone(long value)
		{
			bool result;
			if (this.GetStone() >= value)
			{
				this.SetStone(this.GetStone() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取符文
		/// </summary>
		public int GetRunic()
		{
			return (int)this.runic;
		}

		/// <summary>
		/// 设置符文
		/// </summary>
		public void SetRunic(int num)
		{
			this.runic = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_RUNIC, null);
		}
        
		/// <summary>
		/// 添加符文
		/// </summary>
		public void AddRunic(int add)
		{
			this.SetRunic(this.GetRunic() + add);
		}

		/// <summary>
		/// 消耗符文
		/// </summary>
		public bool CostRunic(int value)
		{
			bool result;
			if (this.GetRunic() >= value)
			{
				this.SetRunic(this.GetRunic() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取灵气
		/// </summary>
		public int GetSprite()
		{
			return (int)this.spirit;
		}

		/// <summary>
		/// 设置灵气
		/// </summary>
		public void SetSprite(int num)
		{
			this.spirit = (EncryptInt)num;
			// Card states are rebuilt from the new spirit value before EVT_CARD and EVT_SPRITE go
			// out. This way listeners of either event read card states that already match the new
			// balance.
			Singleton<CardData>.Instance.InitCardStates();
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_CARD, null);
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_SPRITE, null);
		}
        
		/// <summary>
		/// 添加灵气
		/// </summary>
		public void AddSprite(int add)
		{
			this.SetSprite(this.GetSprite() + add);
		}

		/// <summary>
		/// 消耗灵气
		/// </summary>
		public bool CostSprite(int value)
		{
			bool result;
			if (this.GetSprite() >= value)
			{
				this.SetSprite(this.GetSprite() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取生命值
		/// </summary>
		public int GetLife()
		{
			// Life is recovered lazily: each read first applies any regeneration due since the
			// last recorded time. Reading life can therefore change it, without raising EVT_LIFE.
			this.RecoverLife();
			return (int)this.life;
		}

		/// <summary>
		/// 设置生命值
		/// </summary>
		public void SetLife(int num)
		{
			this.life = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_LIFE, null);
		}

		/// <summary>
		/// 回复生命
		/// </summary>
		public void RecoverLife()
		{
			// Regeneration only happens below PLAYER_MAX_LIFE. At or above the cap, the recorded
			// time GlobalVar.Me.cardFBData.rtime is left untouched.
			if (this.life < (EncryptInt)GameConst_info.GetIntValue("PLAYER_MAX_LIFE"))
			{
				int intValue = GameConst_info.GetIntValue("CARD_FIGHT_LIFE_RECOVER_TIME");
				int num = Singleton<TimeUtils>.Instance.serverTime - GlobalVar.Me.cardFBData.rtime;
				if (num > 0)
				{
					// Whole recovery periods elapsed since rtime become life points. Take max 5, a
					// period of 600 and life 2 with 1500 elapsed: that gives 2 points against 3
					// missing, so life becomes 4.
					int num2 = num / intValue;
					int num3 = (int)((EncryptInt)GameConst_info.GetIntValue("PLAYER_MAX_LIFE") - this.life);
					if (num2 < num3)
					{
						this.life += (EncryptInt)num2;
						// In that case rtime moves forward by only the periods used, 2 × 600 =
						// 1200. The leftover 300 seconds then count toward the next point, instead
						// of being lost.
						GlobalVar.Me.cardFBData.rtime += num2 * intValue;
					}
					else
					{
						// When the elapsed periods would reach or pass the cap, life is set to the
						// maximum. rtime is then reset to the current server time, so no spare
						// time carries over.
						GlobalVar.Me.cardFBData.rtime = Singleton<TimeUtils>.Instance.serverTime;
						this.life = (EncryptInt)GameConst_info.GetIntValue("PLAYER_MAX_LIFE");
					}
				}
			}
		}

		/// <summary>
		/// 添加生命
		/// </summary>
		public void AddLife(int add)
		{
			this.SetLife(this.GetLife() + add);
		}

		/// <summary>
		/// 消耗生命
		/// </summary>
		public bool CostLife(int value)
		{
			// GetLife is called again inside the branch, so recovery is applied before both the
			// check and the subtraction.
			int life = this.GetLife();
			bool result;
			if (life >= value)
			{
				this.SetLife(this.GetLife() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取荣耀
		/// </summary>
		public int GetHonour()
		{
			return (int)this.honour;
		}

		/// <summary>
		/// 设置荣耀
		/// </summary>
		public void SetHonour(int num)
		{
			this.honour = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HONOUR, null);
		}

		/// <summary>
		/// 添加荣誉
		/// </summary>
		public void AddHonour(int add)
		{
			this.SetHonour(this.GetHonour() + add);
		}

		/// <summary>
		/// 消耗荣誉
		/// </summary>
		public bool CostHonour(int value)
		{
			bool result;
			if (this.GetHonour() >= value)
			{
				this.SetHonour(this.GetHonour() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取绿宝石
		/// </summary>
		public int GetBeryl()
		{
			return (int)this.beryl;
		}

		/// <summary>
		/// 设置绿宝石
		/// </summary>
		public void SetBeryl(int num)
		{
			// Beryl is the only currency that skips an unchanged value. Setting the same amount
			// raises no EVT_BERYL.
			if ((EncryptInt)num == this.beryl)
			{
				return;
			}
			this.beryl = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_BERYL, null);
		}

		/// <summary>
		/// 添加绿宝石
		/// </summary>
		public void AddBeryl(int add)
		{
			this.SetBeryl(this.GetBeryl() + add);
		}

		/// <summary>
		/// 消耗绿宝石
		/// </summary>
		public bool CostBeryl(int value)
		{
			bool result;
			if (this.GetBeryl() >= value)
			{
				this.SetBeryl(this.GetBeryl() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取征服度
		/// </summary>
		public int GetDefeat()
		{
			return (int)this.defeat;
		}

		/// <summary>
		/// 设置征服度
		/// </summary>
		public void SetDefeat(int num)
		{
			this.defeat = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DEFEAT, null);
		}

		/// <summary>
		/// 添加征服度
		/// </summary>
		public void AddDefeat(int add)
		{
			this.SetDefeat(this.GetDefeat() + add);
		}

		/// <summary>
		/// 消耗征服度
		/// </summary>
		public bool CostDefeat(int value)
		{
			bool result;
			if (this.GetDefeat() >= value)
			{
				this.SetDefeat(this.GetDefeat() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取精华
		/// </summary>
		public int GetQuintessence()
		{
			return (int)this.quintessence;
		}

		/// <summary>
		/// 设置精华
		/// </summary>
		public void SetQuintessence(int num)
		{
			this.quintessence = (EncryptInt)num;
			// Quintessence is also written back into GlobalVar.Me.moneyData, so that saved copy
			// follows every Set, unlike the other currencies.
			GlobalVar.Me.moneyData.quintessence = num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_QUINTESSENCE, null);
		}

		/// <summary>
		/// 添加精华
		/// </summary>
		public void AddQuintessence(int add)
		{
			// SetQuintessence then writes the new total into the same moneyData field, so
			// afterward that field equals the encrypted value.
			GlobalVar.Me.moneyData.quintessence += add;
			this.SetQuintessence(this.GetQuintessence() + add);
		}

		/// <summary>
		/// 消耗精华
		/// </summary>
		public bool CostQuintessence(int value)
		{
			bool result;
			if (this.GetQuintessence() >= value)
			{
				// As in AddQuintessence, the saved field is changed first and then set again to
				// the new total by SetQuintessence.
				GlobalVar.Me.moneyData.quintessence = GlobalVar.Me.moneyData.quintessence - value;
				this.SetQuintessence(this.GetQuintessence() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取重生符石
		/// </summary>
		public int GetReborn()
		{
			return (int)this.reborn;
		}

		/// <summary>
		/// 设置重生符石
		/// </summary>
		public void SetReborn(int num)
		{
			this.reborn = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_REBORN, null);
		}

		/// <summary>
		/// 添加重生符石
		/// </summary>
		public void AddReborn(int add)
		{
			this.SetReborn(this.GetReborn() + add);
		}

		/// <summary>
		/// 消耗重生符石
		/// </summary>
		public bool CostReborn(int value)
		{
			bool result;
			if (this.GetReborn() >= value)
			{
				this.SetReborn(this.GetReborn() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取徽章
		/// </summary>
		public int GetStar()
		{
			return (int)this.star;
		}

		/// <summary>
		/// 设置徽章
		/// </summary>
		public void SetStar(int num)
		{
			this.star = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_STAR, null);
		}

		/// <summary>
		/// 添加徽章
		/// </summary>
		public void AddStar(int add)
		{
			this.SetStar(this.GetStar() + add);
		}

		/// <summary>
		/// 消耗徽章
		/// </summary>
		public bool CostStar(int value)
		{
			bool result;
			if (this.GetStar() >= value)
			{
				this.SetStar(this.GetStar() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取星魂
		/// </summary>
		public int GetStarTrans()
		{
			// Star soul has no encrypted field. The count lives on GlobalVar.Me.shopData and is
			// read and written there directly.
			return GlobalVar.Me.shopData.starSoulCount;
		}

		/// <summary>
		/// 设置星魂
		/// </summary>
		public void SetStarTrans(int num)
		{
			GlobalVar.Me.shopData.starSoulCount = num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_STAR_TRANS, null);
		}

		/// <summary>
		/// 添加星魂
		/// </summary>
		public void AddStarTrans(int add)
		{
			this.SetStarTrans(this.GetStarTrans() + add);
		}

		/// <summary>
		/// 消耗星魂
		/// </summary>
		public bool CostStarTrans(int value)
		{
			bool result;
			if (this.GetStarTrans() >= value)
			{
				this.SetStarTrans(this.GetStarTrans() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取武器宝石
		/// </summary>
		public int GetWeaponGem()
		{
			return (int)this.weaponGem;
		}

		/// <summary>
		/// 设置武器宝石
		/// </summary>
		public void SetWeaponGem(int num)
		{
			this.weaponGem = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPONGEM, null);
		}

		/// <summary>
		/// 添加武器宝石
		/// </summary>
		public void AddWeaponGem(int add)
		{
			this.SetWeaponGem(this.GetWeaponGem() + add);
		}

		/// <summary>
		/// 消耗武器宝石
		/// </summary>
		public bool CostWeaponGem(int value)
		{
			bool result;
			if (this.GetWeaponGem() >= value)
			{
				this.SetWeaponGem(this.GetWeaponGem() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取武器进阶材料
		/// </summary>
		public int GetWeaponAdvanceStone()
		{
			return (int)this.weaponAdvanceStone;
		}

		/// <summary>
		/// 设置武器进阶材料
		/// </summary>
		public void SetWeaponAdvanceStone(int num)
		{
			this.weaponAdvanceStone = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPON_ADVSTONE, null);
		}

		/// <summary>
		/// 添加武器进阶材料
		/// </summary>
		public void AddWeaponAdvanceStone(int add)
		{
			this.SetWeaponAdvanceStone(this.GetWeaponAdvanceStone() + add);
		}

		/// <summary>
		/// 消耗武器进阶材料
		/// </summary>
		public bool CostWeaponAdvanceStone(int value)
		{
			bool result;
			if (this.GetWeaponAdvanceStone() >= value)
			{
				this.SetWeaponAdvanceStone(this.GetWeaponAdvanceStone() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取武器精炼材料
		/// </summary>
		public int GetWeaponRefinement()
		{
			return (int)this.weaponRefinement;
		}

		/// <summary>
		/// 设置武器精炼材料
		/// </summary>
		public void SetWeaponRefinement(int num)
		{
			this.weaponRefinement = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPON_REFINEMENT, null);
		}

		/// <summary>
		/// 添加武器精炼材料
		/// </summary>
		public void AddWeaponRefinement(int add)
		{
			this.SetWeaponRefinement(this.GetWeaponRefinement() + add);
		}

		/// <summary>
		/// 消耗武器精炼材料
		/// </summary>
		public bool CostWeaponRefinement(int value)
		{
			bool result;
			if (this.GetWeaponRefinement() >= value)
			{
				this.SetWeaponRefinement(this.GetWeaponRefinement() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取行动力
		/// </summary>
		public int GetPower()
		{
			// Power is likewise read straight from GlobalVar.Me.taskData, so Init never loads it
			// and it is always current with that object.
			return GlobalVar.Me.taskData.power;
		}

		/// <summary>
		/// 设置行动力
		/// </summary>
		public void SetPower(int num)
		{
			GlobalVar.Me.taskData.power = num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_POWER, null);
		}

		/// <summary>
		/// 添加行动力
		/// </summary>
		public void AddPower(int add)
		{
			this.SetPower(this.GetPower() + add);
		}

		/// <summary>
		/// 消耗行动力
		/// </summary>
		public bool CostPower(int value)
		{
			bool result;
			if (this.GetPower() >= value)
			{
				this.SetPower(this.GetPower() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取马等级材料
		/// </summary>
		public int GetHorseLevelStone()
		{
			return (int)this.horseLevelStone;
		}

		/// <summary>
		/// 设置马等级材料
		/// </summary>
		public void SetHorseLevelStone(int num)
		{
			this.horseLevelStone = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HORSE_LEVEL_STONE, null);
		}

		/// <summary>
		/// 添加马等级材料
		/// </summary>
		public void AddHorseLevelStone(int add)
		{
			this.SetHorseLevelStone(this.GetHorseLevelStone() + add);
		}

		/// <summary>
		/// 消耗马等级材料
		/// </summary>
		public bool CostHorseLevelStone(int value)
		{
			bool result;
			if (this.GetHorseLevelStone() >= value)
			{
				this.SetHorseLevelStone(this.GetHorseLevelStone() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 获取马进阶材料
		/// </summary>
		public int GetHorseAdvanceStone()
		{
			return (int)this.horseAdvanceStone;
		}

		/// <summary>
		/// 设置马进阶材料
		/// </summary>
		public void SetHorseAdvanceStone(int num)
		{
			this.horseAdvanceStone = (EncryptInt)num;
			Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HORSE_ADVANCE_STONE, null);
		}

		/// <summary>
		/// 添加马进阶材料
		/// </summary>
		public void AddHorseAdvanceStone(int add)
		{
			this.SetHorseAdvanceStone(this.GetHorseAdvanceStone() + add);
		}
        
		/// <summary>
		/// 消耗马进阶材料
		/// </summary>
		public bool CostHorseAdvanceStone(int value)
		{
			bool result;
			if (this.GetHorseAdvanceStone() >= value)
			{
				this.SetHorseAdvanceStone(this.GetHorseAdvanceStone() - value);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 当前是最高等级
		/// </summary>
		public void OnMaxLevel()
		{
			int maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
			// One star is granted only when the highest level reaches EQUIP_STAR_LEVEL and is an
			// exact multiple of EQUIP_STAR_STEP. For example, with a threshold of 30 and a step of
			// 10, levels 30 and 40 give a star but 35 does not.
			if (maxLevel >= GameConst_info.GetIntValue("EQUIP_STAR_LEVEL") && maxLevel % GameConst_info.GetIntValue("EQUIP_STAR_STEP") == 0)
			{
				Singleton<MoneyData>.Instance.AddStar(1);
			}
		}

		/// <summary>
		/// 重生
		/// </summary>
		public void OnReborn()
		{
			// Rebirth replaces gold with the reborn amount rather than adding to it. It also adds
			// the reborn soul bonus to the current soul and clears stone. Each Set raises its own
			// event, so three separate change notifications go out.
			this.SetGold(Singleton<RebornData>.Instance.GetRebornAddGold());
			this.SetSoul(Singleton<MoneyData>.Instance.GetSoul() + Singleton<RebornData>.Instance.GetRebornAddSoul());
			this.SetStone(0L);
		}

		/// <summary>
		/// Each balance is held in an Encrypt wrapper and read only through the Get methods, which
		/// cast it back to a plain number. All fields are filled by Init from the saved money data.
		/// </summary>
		private EncryptInt money;
		/// <summary>
		/// Gold uses an EncryptBigInteger so totals can exceed the long range; the Add and Cost
		/// methods do their arithmetic in BigInteger.
		/// </summary>
		private EncryptBigInteger gold;
		private EncryptLong soul;
		private EncryptLong stone;
		private EncryptInt star;
		private EncryptInt honour;
		private EncryptInt runic;
		private EncryptInt beryl;
		private EncryptInt defeat;
		private EncryptInt spirit;
		private EncryptInt quintessence;
		private EncryptInt gods;
		private EncryptInt reborn;
		/// <summary>
		/// Life is changed by RecoverLife as well as by the Set, Add and Cost methods, and each
		/// read through GetLife first brings it up to date.
		/// </summary>
		private EncryptInt life;
		private EncryptInt horseLevelStone;
		private EncryptInt horseAdvanceStone;
		private EncryptInt weaponAdvanceStone;
		private EncryptInt weaponGem;
        private EncryptInt weaponRefinement;
	}
}
