/*
 * Manages card dungeon progress held in GlobalVar.Me.cardFBData: per-card difficulty, daily fight
 * count and reset purchases, plus shared life purchases and a three-slot free revive state.
 * GetFBUnitInfo is the entry point for per-card data. It finds an entry through a lazily built
 * id-to-index cache and appends a new entry when none exists, so callers get an entry for any id.
 * Init must run first so that OnNextDay is registered to clear fight counts. Purchase costs double
 * every four buys up to a cap, and free revives depend on a cooldown and the lifeStatus slots.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using cs;


namespace Tornevex {
    public class CardCopyData : Singleton<CardCopyData> {
        object _curCardId;
        public object curCardId {
            get
            {
                if (_curCardId == null)
                {
                    // With no card chosen, the first id from CardData.GetSortedCardIds is used;
                    // setting null brings back this fallback.
                    return Singleton<CardData>.Instance.GetSortedCardIds()[0];
                }
                else
                {
                    return _curCardId;
                }
            }
            set
            {
                _curCardId = value;
            }
        }
        
        /// <summary>
        /// Maps a card id to its position in cardFBData.list. A null value means the cache is
        /// stale, and it is rebuilt on the next GetFBUnitInfo call.
        /// </summary>
        Dictionary<int, int> id2Index;

        /// <summary>
        /// 初始化角色副本数据
        /// </summary>
        public void Init() {
            id2Index = null;
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_NEXTDAY, OnNextDay);
        }

        /// <summary>
        /// 0点刷新副本次数
        /// </summary>
        /// <param name="param"></param>
        public void OnNextDay(object param) {
            foreach (CardFBUnitInfo unitinfo in GlobalVar.Me.cardFBData.list) {
                // Only the daily fight count is cleared; level and buy_time carry over.
                unitinfo.count = 0;
            }
        }

        /// <summary>
        /// 获得角色副本信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CardFBUnitInfo GetFBUnitInfo(int id) {
            List<CardFBUnitInfo> fblist = GlobalVar.Me.cardFBData.list;
            if (id2Index == null) {
                id2Index = new Dictionary<int, int>();
                foreach (CardFBUnitInfo info in GlobalVar.Me.cardFBData.list) {
                    // Each entry's index is the dictionary's count at insertion, which matches its
                    // list position. Dictionary.Add throws if two entries share an id.
                    id2Index.Add(info.id, id2Index.Count);
                }
                
            }
            if (id2Index.ContainsKey(id)) {
                int index = id2Index[id];
                return GlobalVar.Me.cardFBData.list[index];
            } else {
                CardFBUnitInfo unitinfo = new CardFBUnitInfo() {
                    id = id,
                    level = 0,
                    count = 0,
                    buy_time = 0
                };

                // A new entry starts at difficulty 1 when CardData reports a level above 0 for
                // that card, otherwise at 0.
                if (Singleton<CardData>.Instance.GetLevel(id) > 0) {
                    unitinfo.level = 1;
                }
                
                GlobalVar.Me.cardFBData.list.Add(unitinfo);
                // The cache is dropped so the next lookup rebuilds it, including the new entry's
                // index.
                id2Index = null;
                return unitinfo;
            }
        }

        /// <summary>
        /// 获得角色副本前置难度
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetCopyPreDifficulty(int id) {
            int currentDifficulty = GetCopyDifficulty(id);
            // Difficulty 5 gives 4, while 0 stays 0.
            return currentDifficulty == 0 ? 0 : (currentDifficulty - 1);
        }

        /// <summary>
        /// 获得角色副本难度
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetCopyDifficulty(int id) {
            CardFBUnitInfo fbinfo = GetFBUnitInfo(id);
            if (fbinfo != null) {
                return fbinfo.level;
            }
            return 0;
        }

        /// <summary>
        /// 设置角色副本难度
        /// </summary>
        /// <param name="id"></param>
        /// <param name="difficulty"></param>
        public void SetCopyDifficulty(int id, int difficulty) {
            CardFBUnitInfo fbinfo = GetFBUnitInfo(id);
            if (fbinfo != null) {
                int maxDifficulty = 37;
                // The level is capped at 37, so AddCopyDifficulty leaves a level of 37 unchanged;
                // no lower bound is applied.
                fbinfo.level = Mathf.Min(difficulty, maxDifficulty);
            }
        }

        /// <summary>
        /// 增加角色副本难度
        /// </summary>
        /// <param name="id"></param>
        public void AddCopyDifficulty(int id) {
            SetCopyDifficulty(id, GetCopyDifficulty(id) + 1);
        }

        /// <summary>
        /// 获得角色副本信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="difficulty"></param>
        /// <returns></returns>
        public CardFb_info GetCopyInfo(int id, int difficulty) {
            return CardFb_info.Get(id, difficulty);
        }

        /// <summary>
        /// 获得剩余战斗次数
        /// </summary>
        /// <returns></returns>
        public int GetLeftFightTimes(int id) {
            CardFBUnitInfo fbinfo = GetFBUnitInfo(id);
            if (fbinfo != null) {
                int maxCount = (int)GameConst_info.GetValue("CARD_MAX_FIGHT_COUNT");
                // The result is not clamped at zero.
                return maxCount - fbinfo.count;
            }
            return 0;
        }

        /// <summary>
        /// 消耗剩余战斗次数
        /// </summary>
        /// <returns></returns>
        public bool CostLeftFightTimes(int id) {
            CardFBUnitInfo fbinfo = GetFBUnitInfo(id);
            if(fbinfo != null) {
                // Increments only while a fight is left, so this method never pushes the count
                // past the maximum.
                if (GetLeftFightTimes(id) > 0) {
                    fbinfo.count++;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获得副本难度名
        /// </summary>
        /// <param name="difficulty"></param>
        /// <returns></returns>
        public string GetDifficultyName(int difficulty) {
            difficulty = difficulty == 0 ? 1 : difficulty;
            //目前是5关一难度
            int staticDifficulty = (difficulty - 1) / 5;
            // Tiers stop at index 6, while the number keeps counting. Difficulty 12 gives tier key
            // 3 with number 2, and difficulty 37 gives tier key 7 with number 7.
            if (staticDifficulty > 6) {
                staticDifficulty = 6;
            }
            difficulty -= staticDifficulty * 5;
            return Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_Difficultty" + (staticDifficulty + 1)) + GameUtils.GetLoumaNumber(difficulty);
        }

        /// <summary>
        /// 获得战斗次数对玩家卡片的数量  不要用来显示
        /// </summary>
        /// <param name="id"></param>
        /// <param name="difficulty"></param>
        /// <returns></returns>
        public int GetCardCount(int id, int difficulty = 0) {
            // A difficulty of 0 or below means the card's current difficulty.
            difficulty = difficulty > 0 ? difficulty : GetCopyDifficulty(id);
            CardFb_info cardInfo = GetCopyInfo(id, difficulty);
            // The box id is box_id with "001" appended as text, so a box_id of 12 looks up box
            // 12001.
            Box_info box = Box_info.Get(Convert.ToInt32(cardInfo.box_id + "001"));
            // Keeps the part of the first item's count before the first '|', so "5|10" gives 5.
            return Convert.ToInt32(box.items[0].count.Split('|')[0]);
        }

        /// <summary>
        /// 是否是双倍时间
        /// </summary>
        /// <returns></returns>
        public bool IsDouble() {
            return Singleton<HolidayData>.Instance.IsOpen(EM_HolidayType.CARD_FB_DOUBLE);
        }

        public static int FREE_LIFE_TIMES = 3;

        public int GetCopyLifeBuyCount() {
            return GlobalVar.Me.cardFBData.buyCount;
        }

        public bool AddCopyLifeBuyCount() {
            // A negative buyCount blocks the purchase and returns false.
            if (GlobalVar.Me.cardFBData.buyCount >= 0) {
                GlobalVar.Me.cardFBData.buyCount++;
                return true;
            }
            return false;
        }

        public int CardCopyBuyLifeCost() {
            // Buy counts 0 to 2 cost 50, 3 to 6 cost 100, 7 to 10 cost 200, and 11 or more cost
            // 400.
            int grade = Mathf.FloorToInt((float)(GetCopyLifeBuyCount() + 1) / 4);
            if (grade >= 3) {
                return 400;
            }
            else {
                return 50 * (int)Mathf.Pow(2, grade);
            }
        }

        public int GetCopyResetCount(int id) {
            CardFBUnitInfo fbinfo = GetFBUnitInfo(id);
            if (fbinfo != null) {
                return fbinfo.buy_time;
            }
            return 0;
        }

        public void AddCopyResetCount(int id) {
            CardFBUnitInfo fbinfo = GetFBUnitInfo(id);
            if (fbinfo != null) {
                fbinfo.buy_time++;
                // Buying a reset also clears the fight count, restoring the full
                // CARD_MAX_FIGHT_COUNT.
                fbinfo.count = 0;
            }
        }

        public int CardCopyResetCost(int id) {
            // Same curve with base 20: reset counts 0 to 2 cost 20, 3 to 6 cost 40, 7 to 10 cost
            // 80, then 160.
            int grade = Mathf.FloorToInt((float)(GetCopyResetCount(id) + 1) / 4);
            if (grade >= 3) {
                return 160;
            }
            else {
                return 20 * (int)Mathf.Pow(2, grade);
            }
        }

        public int GetLife() {
            return Singleton<MoneyData>.Instance.GetLife();
        }

        public int GetLifeRecoverTime() {
            return GlobalVar.Me.cardFBData.rtime;
        }

        int GetFreeLifeState(int index) {
            return GlobalVar.Me.cardFBData.lifeStatus[index];
        }

        public void SetFreeLifeCanGet(bool canGet) {
            int index = GetCurFreeLifeTimes();
            // The slot index comes from GetCurFreeLifeTimes, so call this only when that method
            // does not return -1. Passing true stores 0 and false stores 1.
            GlobalVar.Me.cardFBData.lifeStatus[index] = canGet ? 0 : 1;
        }

        public bool IsFreeLifeCanGet(out bool alreadyGet) {
            int index = GetCurFreeLifeTimes();
            alreadyGet = false;
            // An index is returned only for a slot whose state is 0, so any index other than -1
            // takes the true branch.
            if (index != -1) {
                if (GetFreeLifeState(index) == 0) {
                    alreadyGet = false;
                    return true;
                }
                else {
                    alreadyGet = true;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 当前是第几次免费复活  第一次为0 第二次为1。。。如果在cd中返回 -1
        /// </summary>
        /// <returns></returns>
        public int GetCurFreeLifeTimes() {
            var lefttime = GetFreeLifeCD();
            if (lefttime > 0) {
                return -1;
            }

            var st0 = GetFreeLifeState(0);
            var st1 = GetFreeLifeState(1);
            var st2 = GetFreeLifeState(2);

            //1 已领取并未激活复活流程  //0 未领取   2 已领取并激活复活流程
            if (st0 == 0) {
                return 0;
            }
            if (st1 == 0) {
                return 1;
            }

            if (st2 == 0) {
                return 2;
            }
            // Returned when no slot is in state 0.
            return -1;
        }

        public int GetMAXCopyLevel() {
            var maxlevel = 0;
            foreach (var v in GlobalVar.Me.cardFBData.list) {
                // Stays 0 for an empty list; CalcRunicCount uses the result as a table index.
                if (v.level > maxlevel) {
                    maxlevel = v.level;
                }
            }
            return maxlevel;
        }
        
        /// <summary>
        /// 匹配符文底数
        /// </summary>
        /// <returns></returns>
        public int CalcRunicCount(int ratio) {
            //匹配符文文件里的key
            var maxRefIndex = GameConst_info.GetCount("COMMON_FRAME_NUM");
            //通关的最大层
            var maxCopyLevel = GetMAXCopyLevel();
            //是否越界，取最大值
            var maxLevel = Math.Min(maxRefIndex - 1, maxCopyLevel);

            // The index is capped at the table's last entry: with 20 entries and a max level of 37
            // it reads index 19. The cast truncates the table value before the multiplication.
            var baseparam = (int)GameConst_info.GetValue("COMMON_FRAME_NUM", maxLevel) * ratio;

            return baseparam;
        }
        
        /// <summary>
        /// 当前CD次数
        /// </summary>
        /// <returns></returns>
        public int GetCurFreeLifeLeftTimes() {
            var st0 = Singleton<CardCopyData>.Instance.GetFreeLifeState(0);
            var st1 = Singleton<CardCopyData>.Instance.GetFreeLifeState(1);
            var st2 = Singleton<CardCopyData>.Instance.GetFreeLifeState(2);

            //1 已领取并未激活复活流程  //0 未领取   2 已领取并激活复活流程
            var buyed = st0 + st1 + st2;

            // Subtracts the sum of the three slot states; for example, states 1, 0, 0 leave 2.
            return FREE_LIFE_TIMES - buyed;
        }


        public int GetFreeLifeCD() {
            // Positive while the cooldown remains. Zero or negative once it has passed, which
            // GetCurFreeLifeTimes treats as free.
            var lefttime = GlobalVar.Me.cardFBData.cdtime - Singleton<TimeUtils>.Instance.serverTime;
            return lefttime;
        }
    }
}
