/*
 * Keeps the player's level progress (current level, kills on it, boss purchases) and derives
 * per-level numbers from it: monster count, HP, gold and soul rewards. Every fifth level is a boss
 * level, with one enemy and its own HP and gold rules. Kill count, max level and boss purchases
 * are read from and written to GlobalVar.Me.levelData, while the current level is kept in a local
 * EncryptInt seeded from it. Init must run before the rest, because it creates the HP cache and
 * drop dictionaries. Level changes and game exit report progress to the server through
 * SendFightRefresh.
 */
using System.Collections.Generic;
using cs;
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class LevelData : Singleton<LevelData>
    {
        /// <summary>
        /// Read once, when the type is first used, and used as the modulus that wraps level numbers
        /// onto configured levels in GetLevelEnemyNumMax.
        /// </summary>
        private static int levelConfigCount = Singleton<GameConfigManager>.Instance.GetConfigMap<Level_info>().Keys.Count;

        /// <summary>
        /// Holds HP from PubDesign.GetLevelHp by level; boss reductions are applied after the
        /// lookup, not stored.
        /// </summary>
        private Dictionary<int, BigInteger> hpCache;
        private int _bossLeftTime;
        
        /// <summary>
        /// Boss soul drops keyed by level. AddBossDropItem grants and removes them.
        /// </summary>
        public Dictionary<int, long> levelStoneDropData;
        public Dictionary<int, List<ItemInfo>> levelCardsDropData;
        
        private EncryptInt curLevel;

        [DoNotHotfix]
        public LevelData ()
        {
            // Sets the starting boss timer from config. SetBossLeftTime can change it later.
            _bossLeftTime = GameConst_info.GetIntValue ("BUY_BOSSTIME_TIME");
        }

        public void Init ()
        {
            // From here on, level changes go to this field and not back to GlobalVar.Me.levelData.
            curLevel = GlobalVar.Me.levelData.curLevel;

            hpCache = new Dictionary<int, BigInteger> ();

            levelStoneDropData = new Dictionary<int, long> ();
            levelCardsDropData = new Dictionary<int, List<ItemInfo>> ();

            Debuger.Log ("初始数据_当前关卡(levelData.curLevel)=" + GlobalVar.Me.levelData.curLevel);

            Debuger.Log ("初始数据_杀敌数量(levelData.curLevelCount)=" + GlobalVar.Me.levelData.curLevelCount);

            // Moves past a cleared level on load unless the next level is a boss level. With level
            // 3 fully cleared, (3+1)%5 is 4, so play moves to level 4 with 0 kills. With level 4
            // cleared it stays, so IsShowBossFight returns true.
            if (GetKillCount () == GetLevelEnemyNumMax () && (GetCurLevel () + 1) % 5 != 0)
            {
                SetCurLevel (GetCurLevel () + 1);
                SetKillCount (0);
            }

            // Makes sure progress is sent to the server when the game exits.
            Singleton<EventManager>.Instance.AddListener (GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_GAME_EXIT,
                value =>
                {
                    SendFightRefresh ();
                });
        }

        /// <summary>
        /// Only acts on boss levels. With no kills it returns to the level before, filled to its
        /// max kill count. With any kill it advances.
        /// </summary>
        public void ProceCurLevel ()
        {
            if (GetCurLevel () % 5 == 0)
            {
                if (GetKillCount () == 0)
                {
                    ToPreLevel ();
                }
                else if (GetKillCount () > 0)
                {
                    ToNextLevel ();
                }
            }
        }

        public int GetKillCount ()
        {
            return GlobalVar.Me.levelData.curLevelCount;
        }

        public void SetKillCount (int count)
        {
            GlobalVar.Me.levelData.curLevelCount = count;
        }

        public void AddKillCount (int count)
        {
            SetKillCount (GetKillCount () + count);
        }

        public void SetCurLevel (int value)
        {
            // Both events below fire after the new value is stored, so listeners that read
            // GetCurLevel see the new level.
            curLevel = value;

            Singleton<EventManager>.Instance.Dispatch (EM_Event.EVT_CUR_LEVEL, (object) curLevel);
            Singleton<EventManager>.Instance.Dispatch (EM_Event.EVT_LEVEL_REWARD, null);
        }

        public int GetCurLevel ()
        {
            return curLevel;
        }

        public int GetMaxLevel ()
        {
            return  GlobalVar.Me.levelData.maxLevel;
        }

        public void ToPreLevel ()
        {
            // Changes the field directly, so neither level event is dispatched here. The kill
            // count is then set to the max for the new, lower level, so that level counts as
            // cleared.
            curLevel--;
            SetKillCount (Singleton<LevelData>.Instance.GetLevelEnemyNumMax ());
        }

        public void ToNextLevel ()
        {
            // Sent before the kill count resets and the level rises, so the report carries the
            // finished level's numbers.
            SendFightRefresh ();
            SetKillCount (0);
            Singleton<PetData>.Instance.OnNextLevel ();
            SetCurLevel (GetCurLevel () + 1);
        }

        public void AddBossDropItem ()
        {
            // A local copy that shadows the field, used for the boss check and the drop lookups.
            int curLevel = GetCurLevel ();
            if (curLevel % 5 == 0)
            {
                long soulDrop = GetBossLevelSoulDrop (curLevel);

                // A level with no stored entry returns -1 and is skipped here.
                if (soulDrop > 0)
                {
                    Debuger.Log ("打完BOSS获得神力" + soulDrop);
                    Singleton<MoneyData>.Instance.AddStone (soulDrop);
                }

                List<ItemInfo> cardDrop = GetBossLevelCardsDrop (curLevel);
                if (cardDrop != null && cardDrop.Count > 0)
                {
                    ItemUtils.AppendItemInfos (cardDrop);
                }

                // Clearing both entries means a second call for the same level grants nothing.
                levelStoneDropData.Remove (curLevel);
                levelCardsDropData.Remove (curLevel);
            }
        }

        public bool IsShowBossFight ()
        {
            // True on the level just before a boss once its kills reach the max, e.g. level 9 with
            // all enemies killed.
            if ((GetCurLevel () + 1) % 5 == 0 && GetKillCount () >= GetLevelEnemyNumMax ())
            {
                return true;
            }

            return false;
        }

        public void SendFightRefresh ()
        {
            int tempLevel = GetCurLevel ();
            C2S_FightRefresh req = new C2S_FightRefresh ();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.curLevel = GetCurLevel ();

            req.curLevelCount = GetKillCount ();
            // isEnd is 1 once kills reach the level's enemy count, otherwise 0.
            req.isEnd = GetKillCount () >= GetLevelEnemyNumMax (tempLevel) ? 1 : 0;
            req.t_gold = Singleton<MoneyData>.Instance.GetGold ().ToEString ();
            req.curDps = Singleton<PlayerData>.Instance.GetTotalDps ().ToEString ();
            req.curPetDps = Singleton<PetData>.Instance.GetPartnerDps (0).ToEString ();
            req.maxDPS = Singleton<StatisticsData>.Instance.GetMaxDps ();
            req.killMonster = Singleton<StatisticsData>.Instance.GetKilledMonsters ();
            req.killBox = Singleton<StatisticsData>.Instance.GetKilledBoxes ();
            req.petCrit = Singleton<StatisticsData>.Instance.GetRunicCritTimes ();
            req.petClick = Singleton<StatisticsData>.Instance.GetClickTimes ();
            req.petSpeed = Singleton<StatisticsData>.Instance.GetMaxClickSpeed ();
            Singleton<TaskData>.Instance.GetTaskAsyncData (req.taskInfos);
            Singleton<NetManager>.Instance.Send (req);

            // A power sync always follows each fight refresh.
            C2S_SyncPower ();
        }

        public void C2S_SyncPower ()
        {
            C2S_SyncPower req = new C2S_SyncPower ();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.curPower = Singleton<SkillData>.Instance.GetPower ();
            Singleton<NetManager>.Instance.Send (req);
        }

        public bool IsLevelBoss ()
        {
            return GetCurLevel () % 5 == 0;
        }

        public int GetBossLeftTime ()
        {
            return _bossLeftTime;
        }

        public int SetBossLeftTime (int time)
        {
            // Returns the value it assigned.
            return _bossLeftTime = time;
        }

        public double GetChestProbability ()
        {
            // The configured base rate plus a rune skill bonus.
            return GameConst_info.GetValue ("GIFT_MONSTER_BASE_APPEARRATE") + Singleton<FuwenData>.Instance.GetFuwenSkillData (1, 4);
        }

        public double GetMoneyCritProbability ()
        {
            return Singleton<FuwenData>.Instance.GetFuwenSkillData (1, 1);
        }

        public int GetOffLineLevel (int curLevel)
        {
            int level = curLevel;
            // Boss levels map to the level before, e.g. 10 gives 9, while 11 stays 11.
            if (level % 5 == 0)
            {
                level--;
            }
            return level;
        }

        public BigInteger GetCurLevelMaxHP ()
        {
            return GetLevelMaxHP (GetCurLevel(),true);
        }

        public BigInteger GetLevelMaxHP (int level,bool isUsedAddit = true)
        {
            BigInteger levelHp;
            // Fills the cache on first use of each level.
            if (!hpCache.TryGetValue (level, out levelHp))
            {
                levelHp = PubDesign.GetLevelHp (level);
                hpCache.Add(level,levelHp);
            }
            // Boss HP is scaled by one minus a rune value and one minus a pet value. Passing
            // isUsedAddit false returns the unscaled HP.
            if(level % 5 ==0 && isUsedAddit)
            {
                levelHp *= (BigInteger)(1 - Singleton<FuwenData>.Instance.GetFuwenSkillData(3,2));
                levelHp *= (BigInteger)( 1-Singleton<PetData>.Instance.GetUpNum(5));
            }

            return levelHp;
        }

        public void C2S_FightBuyBossTime ()
        {
            C2S_FightBuyBossTime req = new C2S_FightBuyBossTime();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send (req);
        }

        public int GetBossBuyCount ()
        {
            return GlobalVar.Me.levelData.buyBossTime;
        }

        public bool AddBossBuyCount (int add)
        {
            SetBossBuyCount (GetBossBuyCount () + add);
            return true;
        }

        public void SetBossBuyCount (int value)
        {
            GlobalVar.Me.levelData.buyBossTime = value;
        }

        public int GetBossBuyCost ()
        {
            return (int)GameConst_info.GetValue ("BUY_BOSSTIME_COST", 0);
        }

        public int GetLevelEnemyNumMax (int level = 0)
        {
            // A level of 0 means the current level.
            level = level == 0 ? GetCurLevel () : level;
            // Wraps onto the configured range. With 100 configs, level 205 becomes 5 and is a boss
            // level with one enemy. Level 200 becomes 0, then 100, so it is also a boss level.
            level = (int)Mathf.Floor(level % levelConfigCount);
            level = level == 0 ?levelConfigCount : level;
            int killNum = (int)GameConst_info.GetValue ("LEVEL_MONSTER_COUNT");

            if(level % 5 != 0)
            {
                // Normal levels need the configured count minus a rune skill value.
                killNum -= (int)Singleton<FuwenData>.Instance.GetFuwenSkillData(3,3);
            }
            else
            {
                killNum = 1;
            }

            return killNum;
        }

        public int GetLevelEnemyNum (int level = 0)
        {
            level = level == 0 ? GetCurLevel () : level;
            // Enemies left to kill. The current kill count is subtracted even when another level
            // is passed in.
            return GetLevelEnemyNumMax(level) - GetKillCount ();
        }

        public BigInteger GetBaseGold (int level)
        {
            return PubDesign.GetBaseGold (level);
        }

        public BigInteger GetAddiTioanGold (BigInteger baseGold)
        {
            BigInteger gold = baseGold;
            // Each bonus multiplies the base, so they compound rather than add.
            gold = gold * (BigInteger)(1 + Singleton<EquipData>.Instance.GetMToMoneyAddition())
                    * (BigInteger)(1 + Singleton<FuwenData>.Instance.GetFuwenSkillData(1,2))
                    * (BigInteger)(1+Singleton<BuffData>.Instance.GetGoldAddtion()) * (Singleton<SMData>.Instance.GetAddRatio (EM_AltarType.GOLD_TYPE) + 1);

            // Doubled again while the ad bonus is active.
            if (Singleton<AdvertisementData>.Instance.IsDouble())
            {
                gold *= 2;
            }
            return gold;
        }

        public BigInteger GetMonsterGold (int level)
        {
            BigInteger baseGold = GetBaseGold (level);
            BigInteger gold = GetAddiTioanGold (baseGold);
            return gold;
        }

        public BigInteger GetCurLevelMonsterGold ()
        {
            int curLevel = GetCurLevel ();
            return GetMonsterGold (curLevel);
        }

        public BigInteger GetGlodBossGold ()
        {
            // Ten times normal monster gold, then scaled by a rune bonus.
            BigInteger gold = GetCurLevelMonsterGold () * 10;
            gold *= (BigInteger)(1 + Singleton<FuwenData>.Instance.GetFuwenSkillData(1,3));
            return gold;
        }

        public BigInteger GetClickGold ()
        {
            // Skips the gold calculation when the skill's gold ratio is zero.
            if (Singleton<SkillData>.Instance.GetGoldRatio () == 0)
            {
                return new BigInteger (0);
            }

            int curLevel = GetCurLevel ();
            BigInteger gold = GetCurLevelMonsterGold () * (BigInteger)Singleton<SkillData>.Instance.GetGoldRatio ();

            if (IsLevelBoss ())
            {
                // Boss levels pay ten times as much per click.
                gold *= 10;
            }

            return gold;
        }

        public bool IsHaveLevelRewards ()
        {
            // True if any of the three reward sources has at least one pending reward.
            if (Singleton<PetData>.Instance.GetLevelRewards ().Count > 0
                || Singleton<CardData>.Instance.GetLevelRewards ().Count > 0 || Singleton<AttendantData>.Instance.GetLevelRewards().Count > 0)
            {
                return true;
            }

            return false;
        }

        public long GetBossLevelSoulDrop (int level)
        {
            if (levelStoneDropData.ContainsKey (level))
            {
                return levelStoneDropData [level];
            }
            // -1 means no drop was stored for this level.
            return -1;
        }

        public List<ItemInfo> GetBossLevelCardsDrop (int level)
        {
            if (levelCardsDropData.ContainsKey (level))
            {
                return levelCardsDropData [level];
            }

            return null;
        }

        public long GetBossLevelStarDrop (int level)
        {
            // For example, with a step of 10 and a start level of 30, levels 30, 40 and 50 each
            // give 1 star and level 35 gives 0.
            if (level >= GameConst_info.GetIntValue ("EQUIP_STAR_LEVEL") &&
                level % GameConst_info.GetIntValue ("EQUIP_STAR_STEP") == 0)
            {
                return 1;
            }
            return 0;
        }

        public void SendGetBossDropData (int level)
        {
            C2S_FightGetBossSprite req = new C2S_FightGetBossSprite ();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.level = level;
            Singleton<NetManager>.Instance.Send (req);
        }

        public long GetPrimalHeroSoulRewards (int lv)
        {
            int power = GameConst_info.GetIntValue ("SL_DROP_LEVEL");
            // Levels at or below SL_DROP_LEVEL give only the base reward of 1 plus the rune bonus.
            if (lv < power)
            {
                return (long)(1 + Singleton<FuwenData>.Instance.GetFuwenSkillData(1,9));
            }
            else if (lv == power)
            {
                return (long)(1 + Singleton<FuwenData>.Instance.GetFuwenSkillData(1,9));
            }

            // Grows by a fifth every five levels past the threshold. Five levels past it gives
            // (1+4)/5 = 1, and 25 levels past gives (5+4)/5 = 1.8. The result is raised to
            // SL_DROP_POWER and truncated to a whole number.
            float baseValue = (((float)lv - (float)power) / 5f + 4) / 5f;
            long reward = (long) Mathf.Pow (baseValue, GameConst_info.GetIntValue ("SL_DROP_POWER"));
            return (long)(reward * (1 + Singleton<FuwenData>.Instance.GetFuwenSkillData(1,9)));
        }

        public void OnReborn()
        {
            // After rebirth play restarts at one plus a rune skill value, with kills reset.
            int newLevel =  (int) Singleton<FuwenData>.Instance.GetFuwenSkillData(2,3) + 1;
            newLevel = newLevel == 0? 1:newLevel;
            SetCurLevel(newLevel);
            SetKillCount(0);

        } 

    }
}
