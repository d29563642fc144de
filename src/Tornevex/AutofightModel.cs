/*
 * Drives automatic level progress. It works out how far auto fight can reach and how long that
 * takes, sends the start, skip, finish, cancel and reward messages, and keeps the reward record in
 * GlobalVar.Me.autofightData. Timing treats each multiple of 5 as a boss level costing
 * AUTOFIGHT_BOSS_TIME, and other levels as the enemy count from LevelData. Targets are moved off
 * boss levels. Stored rewards credit TaskData kill-box counts at Init and when set, and are paid
 * into MoneyData and items when collected.
 */
using System;
using cs;
namespace Tornevex
{
	public class AutofightModel:Singleton<AutofightModel>
	{
		public AutofightModel(){}

        public void Init()
        {
            var reward = GetAutoFightRewards();
            if (reward != null)
            {
                Singleton<TaskData>.Instance.AddKillBoxTimes(reward.gold_boss_count);
            }
        }

		public int GetAutoFightMaxLevel()
		{
			return Singleton<StatisticsData>.Instance.GetMaxLevel() - GameConst_info.GetIntValue("AUTOFIGHT_MAX_LEVEL");
		}

		public int GetMaxLevel()
		{
            int level = GlobalVar.Me.autofightData.maxLevel;
            int endTime = GlobalVar.Me.autofightData.endtime;
			int curTime = Singleton<TimeUtils>.Instance.serverTime;
			// The stored cap counts only while endtime is still ahead of server time. After that,
			// 0 is returned, so IsAutoFighting turns false.
			level = endTime > curTime ? level : 0;
			return level;
		}

		public void SetMaxLevel(int level)
		{
            GlobalVar.Me.autofightData.maxLevel = level;
		}

		public bool IsCanAutoFight()
		{
			var curLevel = Singleton<LevelData>.Instance.GetCurLevel();
			int maxLevel, time;
			GetMaxLevelAndTime(out maxLevel, out time);
			// Unlike IsAutoFighting, this uses the cap derived from the record level rather than
			// the stored one, and it ignores the time output.
			return curLevel < maxLevel;
		}

		public bool IsAutoFighting()
		{
            return Singleton<LevelData>.Instance.GetCurLevel() < this.GetMaxLevel();
		}

		public RebornRewardDataInfo GetReward()
		{
            return GlobalVar.Me.autofightData.rewardsInfo;
		}

		public void GetMaxLevelAndTime (out int maxLevel, out int totalTime)
		{
			// Example: record level 120 gives 70, a boss level, so the cap becomes 69. The time
			// from the current level to 69 is then capped at MAX_AFK_TIME.
			var fixedLevel = Singleton<StatisticsData>.Instance.GetMaxLevel() - 50;
			var ratioLevel = (int)(Singleton<StatisticsData>.Instance.GetMaxLevel() * GameConst_info.GetValue("AUTOFIGHT_LEVEL_RATIO"));
			maxLevel = fixedLevel;
			if(maxLevel % 5 == 0)
			{
				maxLevel = maxLevel - 1;
			}
			totalTime = GetTotalTime(Singleton<LevelData>.Instance.GetCurLevel(), maxLevel);
			if(totalTime > GameConst_info.GetIntValue("MAX_AFK_TIME"))
			{
				totalTime = GameConst_info.GetIntValue("MAX_AFK_TIME");
			}
		}

		static int GetTotalTime (int fromLevel, int toLevel)
        {
            var normal = Singleton<LevelData>.Instance.GetLevelEnemyNumMax(1);
            var boss = GameConst_info.GetIntValue("AUTOFIGHT_BOSS_TIME");
            // A boss-level target is pulled back one level, matching the caps.
            if (toLevel % 5 == 0)
            {
                toLevel -= 1;
            }
            var total = toLevel - fromLevel;
            // fromBoss is the first multiple of 5 at or after fromLevel, and bossCount counts the
            // multiples of 5 from there that lie below toLevel. Example: 12 to 25 becomes 12 to
            // 24, so total is 12, fromBoss is 15 and bossCount is 2 (levels 15 and 20), giving 10
            // normal times and 2 boss times.
            var C = fromLevel % 5;
            var fromBoss = fromLevel;
            if (C != 0)
            {
                fromBoss += 5 - C;
            }
            var bossCount = 0;
            if (fromBoss < toLevel)
            {
                bossCount = (toLevel - fromBoss) / 5 + 1;
            }
            int totalTime = (total - bossCount) * normal + bossCount * boss; 
            return totalTime;
        }

		/// <summary>
		/// Works the other way from GetTotalTime: given a time budget, it finds the level reached
		/// from fromLevel and the time actually spent. It first clears normal levels up to the next
		/// multiple of 5. It then runs whole cycles of one boss plus four normal levels, and
		/// finally one more boss and any leftover normal levels if time allows.
		/// </summary>
		public static void GetMaxLevelAndTime(int fromLevel, int time, out int targetLevel, out int totalTime)
        {
            int normal = Singleton<LevelData>.Instance.GetLevelEnemyNumMax(1);
            int boss = GameConst_info.GetIntValue("AUTOFIGHT_BOSS_TIME");
            int periodTime = normal * 4 + boss;
            int newLevels = 5 - fromLevel % 5;
            newLevels = newLevels == 5 ? 0 : newLevels;

            int curTimeToNew = newLevels * normal;
            if (time > curTimeToNew)
            {
                int periodPassedLevel;
                var leftTime = time - curTimeToNew;
                targetLevel = fromLevel + newLevels;

                periodPassedLevel = leftTime / periodTime;
                targetLevel += periodPassedLevel * 5;
                leftTime -= periodPassedLevel * periodTime;
                if (leftTime >= boss)
                {
                    targetLevel += 1;
                    leftTime -= boss;

                    var normalLevel = leftTime / normal;
                    targetLevel += normalLevel;
                    leftTime -= normalLevel * normal;
                }
                totalTime = time - leftTime;
            }
            else
            {
                var normalLevel = time / normal;
                targetLevel = fromLevel + normalLevel;
                totalTime = normal * normalLevel;
            }

            // Example: normal 10, boss 30, fromLevel 12, time 100. The first 30 reaches level 15,
            // and one 70-unit cycle reaches 20 with 0 left, so 100 is spent. Level 20 is a boss
            // level, so the result becomes 19 and 90.
            if (targetLevel % 5 == 0)
            {
                targetLevel -= 1;
                totalTime -= normal;
            }
		}

		public void StartAutoFight()
		{
			// Stores the record level minus 50 as the cap, without the boss-level step used in
			// GetMaxLevelAndTime.
			var level = Singleton<StatisticsData>.Instance.GetMaxLevel() - 50;
			SetMaxLevel(level);
		}

		public void EndAutofight()
		{
			SetMaxLevel(0);
		}

		public void SendAutofight(bool isFree)
        {
            // The kill count is reset before the start message carries the current level; type 1
            // marks a free start.
            Singleton<LevelData>.Instance.SetKillCount(0);
            var msg = new C2S_AutoFightStart {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = Singleton<LevelData>.Instance.GetCurLevel(),
                type = isFree ? 1 : 0
            };
            Singleton<NetManager>.Instance.Send<C2S_AutoFightStart>(msg);
        }

        public void BuyAutoFightEnd()
        {
            int maxLevel, time, level;
            Singleton<AutofightModel>.Instance.GetMaxLevelAndTime(out maxLevel, out time);
            level = Singleton<LevelData>.Instance.GetCurLevel();
            // The price is the capped auto fight time multiplied by AUTOFIGHT_COMPLETE_COST_RATIO,
            // truncated, then limited to AUTOFIGHT_COMPLETE_COST_MAX. The level is captured now,
            // before the popup opens.
            int cost = (int)((float)time * GameConst_info.GetValue("AUTOFIGHT_COMPLETE_COST_RATIO"));
            cost = Math.Min(cost, GameConst_info.GetIntValue("AUTOFIGHT_COMPLETE_COST_MAX"));
            string tip = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_AutoFight_Complete_Buy"), cost);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, tip, result =>
            {
                // The skip message is sent only after payment succeeds.
                if(Singleton<MoneyData>.Instance.CostMoney(cost))
                {
                    var msg = new C2S_AutoFightJump
                    {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        level = level
                    };
                    Singleton<NetManager>.Instance.Send<C2S_AutoFightJump>(msg);
                    Singleton<ArenaData>.Instance.CostBuyTimes();
                }
            });
        }

		public void SendAutoFightEnd()
        {
            var level = Singleton<LevelData>.Instance.GetCurLevel();
            var msg = new C2S_AutoFightOver
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = level
            };
            Singleton<NetManager>.Instance.Send<C2S_AutoFightOver>(msg);
        }

        public void SendAutoFightCancel()
        {
            var level = Singleton<LevelData>.Instance.GetCurLevel();
            var msg = new C2S_AutoFightCancel
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = level
            };
            Singleton<NetManager>.Instance.Send<C2S_AutoFightCancel>(msg);
        }

		public RebornRewardDataInfo GetAutoFightRewards()
        {
            var rewards = GlobalVar.Me.autofightData.rewardsInfo;
            return rewards;
        }

		public void SetAutoFightRewards(RebornRewardDataInfo rewards)
        {
            // A null value clears the stored rewards without crediting anything, and
            // EVT_AUTO_FIGHT_REWARD fires either way.
            if (rewards != null)
            {
                Singleton<TaskData>.Instance.AddKillBoxTimes(rewards.gold_boss_count);
            }

            GlobalVar.Me.autofightData.rewardsInfo = rewards;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_AUTO_FIGHT_REWARD);
        }

        public void SendAutoFightGetReward()
        {
            // Rewards are credited locally before the message is sent, and one idle reward is
            // counted afterwards. The stored record is not cleared here.
            AppendAutofightRewards();
            var level = Singleton<LevelData>.Instance.GetCurLevel();
            var msg = new C2S_AutoFightGetReward
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = level
            };
            Singleton<NetManager>.Instance.Send<C2S_AutoFightGetReward>(msg);

            Singleton<TaskData>.Instance.AddIdleRewardTimes(1);
        }

        public void AppendAutofightRewards()
        {
            // Pays out the three gold amounts as BigInteger, the two stone amounts and the card
            // items. Nothing happens when no rewards are stored.
            var rewards = GlobalVar.Me.autofightData.rewardsInfo;
            if (rewards != null)
            {
                Singleton<MoneyData>.Instance.AddGold(new BigInteger(rewards.level_gold));
                Singleton<MoneyData>.Instance.AddGold(new BigInteger(rewards.pet_gold));
                Singleton<MoneyData>.Instance.AddGold(new BigInteger(rewards.off_gold));
                Singleton<MoneyData>.Instance.AddStone(rewards.level_stone);
                Singleton<MoneyData>.Instance.AddStone(rewards.pet_stone);
                ItemUtils.AppendItemInfos(rewards.cards);
            }
        }
	}
}
