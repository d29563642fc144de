/*
 * Keeps the client-side state of holiday events by reading and changing the player's
 * HolidayUnitInfo entries in GlobalVar.Me.holidayData.holidays. Each entry keeps its counters in
 * hdata: value, money, times, getRewards and canRewards. Every lookup goes through
 * GetHolidayUnitInfo, and the open check compares the entry's open/end window with serverTime,
 * except for the five-star entry, which follows a remote config flag. GetHolidays adds the
 * five-star entry when it is configured, drops closed events and sorts the rest by config index.
 * Mutators change counters and dispatch EVT_HOLIDAY_REDDOT, and HolidayUnitRedDot decides per
 * event type whether a badge shows.
 */
using System;
using System.Collections.Generic;
using cs;

namespace Tornevex
{
    /// <summary>
    /// Reached as Singleton&lt;HolidayData&gt;.Instance; apart from two fields it holds no data of
    /// its own and works on the shared player object.
    /// </summary>
    public class HolidayData : Singleton<HolidayData>
    {
        /// <summary>
        /// Holiday type field that Init sets back to EM_NULL.
        /// </summary>
        public cs.EM_HolidayType eMCurHoliday = EM_HolidayType.EM_NULL;
        /// <summary>
        /// Window in days after registration during which AddFiveSar gives the five-star entry sort
        /// index 0 rather than 999; 7 days is 604800 seconds.
        /// </summary>
        public int FIVE_STAR_TOP_DAYS = 7;

        public HolidayData()
        {
            // Runs when the singleton instance is first built, binding OnNextDay to EVT_NEXTDAY on
            // the current root's gameObject.
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_NEXTDAY, OnNextDay);
        }

        public void Init()
        {
            eMCurHoliday = EM_HolidayType.EM_NULL;
        }

        //获取节日图标（右上角切换按钮的icon）
        public  string GetJieriIcon(int id)
        {
            // A literal "0" always comes before the id, so id 3 gives "UGUI/icon/Holiday/jieri03"
            // and id 12 gives "jieri012"; the id is not padded.
            return "UGUI/icon/Holiday/" + "jieri0" + (id);
        }

        //获取节日货币图标
        public  string GetJieriHuobi(int id)
        {
            // Same path scheme as GetJieriIcon, so id 3 gives "UGUI/icon/Holiday/jieri_huobi03".
            return "UGUI/icon/Holiday/" + "jieri_huobi0" + (id);
        }

        //活动是否开启
        public bool IsOpen(cs.EM_HolidayType eMHoliday)
        {
            // The time window is computed for every type but is ignored for the five-star event.
            int left = GetLeftTime(eMHoliday);
            if (eMHoliday == EM_HolidayType.Five_Star_Rate)
            {
                // The five-star event is open exactly when the remote config flag is set, whatever
                // its open_time and end_time say.
                return Singleton<AssetManager>.Instance.RemoteConfig.fiveStarOpen;
            }
            // left is 0 when the entry is missing, outside its window or exactly at end_time, so
            // an event counts as closed in its final second.
            return left > 0;
        }

        //活动剩余时间
        public int GetLeftTime(cs.EM_HolidayType eMHoliday)
        {
            // A missing entry gives null, which leads to 0.
            var holidayInfo = GetHolidayUnitInfo(eMHoliday);
            // Both ends of the window are inclusive.
            if (holidayInfo != null && holidayInfo.open_time <= Singleton<TimeUtils>.Instance.serverTime && Singleton<TimeUtils>.Instance.serverTime <= holidayInfo.end_time)
            {
                // Example: open_time 1000, end_time 5000, serverTime 4200 gives 800 left, in the
                // same units as serverTime.
                return holidayInfo.end_time - Singleton<TimeUtils>.Instance.serverTime;
            }
            return 0;
        }

        public cs.HolidayUnitInfo GetHolidayUnitInfo(cs.EM_HolidayType eMHoliday)
        {
            // Linear scan over the shared list; the first entry with a matching int type wins, so
            // later duplicates are never seen.
            foreach (var holiday in GlobalVar.Me.holidayData.holidays)
            {
                if (holiday.em_holidayType == (int)eMHoliday)
                {
                    return holiday;
                }
            }
            return null;
        }


        public List<cs.HolidayUnitInfo> GetHolidays()
        {
            // This writes into the shared player list before the copy is made, so the five-star
            // entry becomes part of player data.
            if(Singleton<AssetManager>.Instance.RemoteConfig.fiveStarOpen)
            {
                AddFiveSar();
            }
                              
            // Filtering works on a copy so closed events stay in the player data.
            var holidays = new List<cs.HolidayUnitInfo>(GlobalVar.Me.holidayData.holidays);
            // Walking backwards keeps the indexes not yet visited valid while removing.
            for (var i = holidays.Count - 1; i >= 0; i--)
            {
                var info = holidays[i];
                EM_HolidayType eMHoliday = (EM_HolidayType)info.em_holidayType;
                if (!IsOpen(eMHoliday))
                {
                    holidays.Remove(holidays[i]);
                }
            }
            // Ascending Holiday_info index order; AddFiveSar has just set the five-star index to 0
            // or 999.
            holidays.Sort((info1, info2) =>
            {
                return Compare(info1.em_holidayType, info2.em_holidayType);
            });
            return holidays;
        }

        /// <summary>
        /// Static comparer fed the int em_holidayType values; subtracting indices gives the sign,
        /// so indices 0 and 999 give -999 and the first entry sorts earlier.
        /// </summary>
        public static int Compare(object eMHoliday1, object eMHoliday2)
        {
            var holidayInfo1 = Holiday_info.Get((int)eMHoliday1);
            var holidayInfo2 = Holiday_info.Get((int)eMHoliday2);
            return holidayInfo1.index - holidayInfo2.index;
        }

        public void AddFiveSar()
        {
            // A fresh entry is built on every call but is only stored when no five-star entry
            // exists yet.
            var holiday = new cs.HolidayUnitInfo();
            holiday.em_holidayType = (int)EM_HolidayType.Five_Star_Rate;
            holiday.open_time = 0;
            // Expires 30 days (2592000 seconds) after the current timestamp; open_time 0 puts the
            // start in the past.
            holiday.end_time = (int)GameUtils.GetTimeStamp(true) + 30 * 3600 * 24;       
            // Seconds elapsed since registration.
            var RegTime = (int)GameUtils.GetTimeStamp(true) - Singleton<PlayerData>.Instance.GetRegistTime();
            //FIVE_STAR_TOP_DAYS天内
            if(RegTime <= 86400 * FIVE_STAR_TOP_DAYS)
            {
                // Writes into the shared config row, so every later Compare sees this index.
                Holiday_info.Get((int)EM_HolidayType.Five_Star_Rate).index = 0;
            }
            else
            {
               Holiday_info.Get((int)EM_HolidayType.Five_Star_Rate).index = 999;
            }
            
            // Repeated GetHolidays calls add no duplicates, and an existing entry keeps its
            // original end_time while only the index is refreshed.
            if(GetHolidayUnitInfo(EM_HolidayType.Five_Star_Rate) == null)
            {
                GlobalVar.Me.holidayData.holidays.Add(holiday);
            }
        }

        //幸运转盘次数
        public int GetLuckyWheelTimes()
        {
            // Needs a LUCKY_WHEEL entry; value counts spins already used, which
            // GetLuckWheelFreeTimes subtracts from the free allowance.
            return GetHolidayUnitInfo(EM_HolidayType.LUCKY_WHEEL).hdata.value;
        }
        public bool AddLuckyWheelTimes(int times = 1)
        {
            // Raises the used count and triggers a red-dot recheck; the result is always true.
            GetHolidayUnitInfo(EM_HolidayType.LUCKY_WHEEL).hdata.value += times;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.LUCKY_WHEEL);
            return true;
        }

        public void SetLuckyWheelTimes(int times = 2)
        {
             // Overwrites the count instead of adding to it, and the default is 2.
             GetHolidayUnitInfo(EM_HolidayType.LUCKY_WHEEL).hdata.value = times;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.LUCKY_WHEEL);
        }


        public int GetLuckWheelFreeTimes()
        {
            // Example: LUCKY_WHEEL_FREE_TIMES 3 with 1 used gives 2; the result goes negative once
            // uses pass the allowance, and the red dot only checks for a value above 0.
            var freeTimes = GameConst_info.GetIntValue("LUCKY_WHEEL_FREE_TIMES") - GetTimes(EM_HolidayType.LUCKY_WHEEL);
            return freeTimes;
        }
        
        //聚宝盆
        public int GetMoneyWheelTimes()
        {
            return GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL).hdata.value;
        }
        
        public bool AddMoneyWheelTimes(int times = 1)
        {
            GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL).hdata.value += times;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.MONEY_WHEEL);
            return true;
        }

        public int GetMoneyWheelCost()
        {
            var holidayInfo = GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL);
            // The next spin's number is value + 1, capped at the total: value 2 with a total of 5
            // reads cost_3, while value 5 gives 6, capped to cost_5.
            var times = holidayInfo.hdata.value + 1;
            var maxTimes = GameConst_info.GetIntValue("MONEY_WHEEL_TOTAL_TIMES");
            times = times <= maxTimes ? times : maxTimes;
            // Cost always comes from the first config row for this event's cfgid.
            var moneyWheel = HolidayMoneyWheel_info.GetByCfgId(holidayInfo.cfgid)[0];
            // The column is looked up by its built name, so the row must have cost_1 up to cost_N
            // for N equal to MONEY_WHEEL_TOTAL_TIMES.
            var cost = Convert.ToInt32(GameUtils.GetValue<HolidayMoneyWheel_info>(moneyWheel, "cost_" + times));
            return cost;
        }
        
        public int GetMoneyWheelLimit()
        {
            var holidayInfo = GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL);
            // Same capped spin number as GetMoneyWheelCost.
            var times = holidayInfo.hdata.value + 1;
            var maxTimes = GameConst_info.GetIntValue("MONEY_WHEEL_TOTAL_TIMES");
            times = times <= maxTimes ? times : maxTimes;
            var moneyWheel = HolidayMoneyWheel_info.GetByCfgId(holidayInfo.cfgid)[0];
            // Reads limit_N from the first config row, as cost_N is read.
            var limit = Convert.ToInt32(GameUtils.GetValue<HolidayMoneyWheel_info>(moneyWheel, "limit_" + times));
            return limit;
        }
        
        public int GetMoneyWheelReward(int index)
        {
            var holidayInfo = GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL);
            // Same capped spin number as GetMoneyWheelCost.
            var times = holidayInfo.hdata.value + 1;
            var maxTimes = GameConst_info.GetIntValue("MONEY_WHEEL_TOTAL_TIMES");
            times = times <= maxTimes ? times : maxTimes;
            // Unlike cost and limit, the row is picked by the reward index within the cfgid.
            var moneyWheel = HolidayMoneyWheel_info.GetByIndexCfgId(index, holidayInfo.cfgid);
            var reward = Convert.ToInt32(GameUtils.GetValue<HolidayMoneyWheel_info>(moneyWheel, "bonus_" + times));
            return reward;
        }
        
        public int GetMoneyWheelCharge()
        {
            var holidayInfo = GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL);
            // hdata.money holds the amount charged so far for this event and is compared with
            // limit_N.
            return holidayInfo.hdata.money;
        }
        public bool IsMoneyWheelCanRoll()
        {
            // Uses the raw count, not the capped one, so leftTimes reaches 0 once all spins are
            // used.
            var times = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_WHEEL).hdata.value;
            var leftTimes = GameConst_info.GetIntValue("MONEY_WHEEL_TOTAL_TIMES") - times;
            var money = Singleton<MoneyData>.Instance.GetMoney();
            var cost = Singleton<HolidayData>.Instance.GetMoneyWheelCost();
            var charge = Singleton<HolidayData>.Instance.GetMoneyWheelCharge();
            var limit = Singleton<HolidayData>.Instance.GetMoneyWheelLimit();
            // Charge still missing to unlock the spin, clamped at 0: limit 100 with charge 60
            // leaves 40 and blocks the spin, while charge 120 gives -20, clamped to 0.
            var leftCost = limit - charge;
            leftCost = leftCost > 0 ? leftCost : 0;

            // A spin needs all three: spins left, money covering the cost, and the charge limit
            // reached.
            return leftTimes > 0 && money >= cost && leftCost == 0;
        }

        //幸运拉杆的次数
        public int GetSlotTimes()
        {
            // Mirrors the lucky wheel: value counts slot pulls already used.
            return GetHolidayUnitInfo(EM_HolidayType.SLOTS).hdata.value;
        }
        public bool AddSlotTimes(int times = 1)
        {
            // Always returns true after the red-dot dispatch.
            GetHolidayUnitInfo(EM_HolidayType.SLOTS).hdata.value += times;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.SLOTS);
            return true;
        }



        public void SetSlotTimes(int times = 2)
        {
            // Overwrites rather than adds, with a default of 2.
            GetHolidayUnitInfo(EM_HolidayType.SLOTS).hdata.value = times;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.SLOTS);
        }

        public int GetSlotFreeTimes()
        {
            // Example: HOLIDAY_SLOTS_FREE_TIMES 2 with 2 used gives 0, so no red dot.
            var freeTimes = GameConst_info.GetIntValue("HOLIDAY_SLOTS_FREE_TIMES") - GetTimes(EM_HolidayType.SLOTS);
            return freeTimes;
        }

        //Charge
        public int GetMoneyChargeCharge()
        {
            var holidayInfo = GetHolidayUnitInfo(EM_HolidayType.MONEY_CHARGE_REWARD);
            // Running charge total that HolidayUnitRedDot compares with each tier's goal.
            return holidayInfo.hdata.money;
        }

        public bool IsMoneyChargeRewardGetted(int index)
        {
            return IsRewardGetted(EM_HolidayType.MONEY_CHARGE_REWARD, index);
        }
        
        public int GetMoneyConsumeConsume()
        {
            var holidayInfo = GetHolidayUnitInfo(EM_HolidayType.MONEY_CONSUME_REWARD);
            // Running consumption total, compared with goals in the same way.
            return holidayInfo.hdata.money;
        }
        

        public bool IsMoneyConsumeRewardGetted(int index)
        {
           return IsRewardGetted(EM_HolidayType.MONEY_CONSUME_REWARD, index);
        }
        

        public bool IsRewardGetted(EM_HolidayType eMHoliday,  int index)
        {
            var holidayInfo = GetHolidayUnitInfo(eMHoliday);
            // Linear search of claimed reward indices; the event's entry must exist.
            foreach (var got in holidayInfo.hdata.getRewards)
            {
                if (got == index)
                {
                    return true;
                }
            }
            return false;
        }
                                                                      
        
        public bool IsRewardCanGet(EM_HolidayType eMHoliday,  int index)
        {
            var holidayInfo = GetHolidayUnitInfo(eMHoliday);
            // Same search over indices that can be claimed but have not been yet.
            foreach (var can in holidayInfo.hdata.canRewards)
            {
                if (can == index)
                {
                    return true;
                }
            }
            return false;
        }
        
        public void SetRewardGetted(EM_HolidayType eMHoliday, int index)
        {
            var holidayInfo = GetHolidayUnitInfo(eMHoliday);
            
            // The Contains check keeps getRewards free of duplicate indices.
            if (!holidayInfo.hdata.getRewards.Contains(index))
            {
                holidayInfo.hdata.getRewards.Add(index);
            }
            // Remove takes out only the first occurrence of the index.
            if (holidayInfo.hdata.canRewards.Contains(index))
            {
                holidayInfo.hdata.canRewards.Remove(index);
            }
            // Dispatched even when both lists were already in their final state.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, eMHoliday);
        }

        public int GetTimes(EM_HolidayType eMHoliday)
        {
            var holiday = GetHolidayUnitInfo(eMHoliday);
            return holiday.hdata.value;
        }

        /// <summary>
        /// Only counts while the event is open and, unlike the named Add methods, dispatches no
        /// red-dot event.
        /// </summary>
        public void AddTimes(EM_HolidayType eMHoliday, int times = 1)
        {
            if (IsOpen(eMHoliday))
            {
                var holiday = GetHolidayUnitInfo(eMHoliday);
                holiday.hdata.value += times;
            } 
        }

        public int GetJrExchangeMoney()
        {
            var holiday = GetHolidayUnitInfo(EM_HolidayType.JR_EXCHANGE);
            return holiday.hdata.money;
        }

        public void AddJrExchangeMoney(int count)
        {
            // Money is only credited while the event is open, but the red-dot event goes out in
            // either case.
            if (IsOpen(EM_HolidayType.JR_EXCHANGE))
            {
                var holiday = GetHolidayUnitInfo(EM_HolidayType.JR_EXCHANGE);
                holiday.hdata.money += count;
            }
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.JR_EXCHANGE);
        }

        public bool CostJrExchangeMoney(int count)
        {
            var holiday = GetHolidayUnitInfo(EM_HolidayType.JR_EXCHANGE);
            // All or nothing: a shortfall deducts nothing and returns false, and both paths
            // dispatch the red-dot event.
            if (holiday.hdata.money >= count)
            {
                holiday.hdata.money -= count;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.JR_EXCHANGE);
                return true;
            }
            else
            {
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.JR_EXCHANGE);
                return false;
            }
            
        }

        public int JrExchangeFreeTimes()
        {
            var holiday = GetHolidayUnitInfo(EM_HolidayType.JR_EXCHANGE);
            // Example: an allowance of 1 with value 1 gives 0 free exchanges left.
            return GameConst_info.GetIntValue("HOLIDAY_JREXCHANGE_MONEY_FREE_TIMES") - holiday.hdata.value;
        }

        public void CostJrExchangeFreeTimes(int count = 1)
        {
            var holiday = GetHolidayUnitInfo(EM_HolidayType.JR_EXCHANGE);
            // Free exchanges are tracked by raising value, the same field JrExchangeFreeTimes
            // subtracts.
            holiday.hdata.value += count;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, EM_HolidayType.JR_EXCHANGE);
        }

        public int GetJrSignState(int index)
        {
            // Every branch below overwrites this initial value.
            var result = -1;
            var isCanGetAward = Singleton<HolidayData>.Instance.IsRewardCanGet(EM_HolidayType.JR_SIGN, index);
            var isGotAward = Singleton<HolidayData>.Instance.IsRewardGetted(EM_HolidayType.JR_SIGN, index);
            var curSignDay = GetHolidayUnitInfo(EM_HolidayType.JR_SIGN).hdata.value;
            // Priority is claimable (1), then claimed (0), then past and unclaimed (-1), otherwise
            // not yet reached (2). Example with sign day 3: unclaimed index 2 gives -1, and index
            // 3 gives 2.
            if (isCanGetAward)
            {
                result = 1;
            }
            else if (isGotAward)
            {
                result = 0;
            }
            else if((index - curSignDay) < 0)
            {
                result = -1;
            }
            else
            {
                result = 2;
            }
            return result;
        }

        //是否有活动显示小红点
        public bool HasRedPoint()
        {
            // GetHolidays may insert the five-star entry as a side effect and skips closed events;
            // the loop stops at the first event that needs a dot.
            var holidayDatas = GetHolidays();
            foreach (HolidayUnitInfo info in holidayDatas)
            {
                EM_HolidayType eMHoliday = (EM_HolidayType)info.em_holidayType;
                if (HolidayUnitRedDot(eMHoliday))
                    return true;
            }
            return false;
        }

        public bool HolidayUnitRedDot(cs.EM_HolidayType eMHoliday)
        {
            // Each type gets its own check; charge, consume and sign branches that find nothing
            // fall through to the final false.
            if (eMHoliday == EM_HolidayType.RED_BAG)
            {
                // Any positive count shows the dot.
                var hasOpen = GetTimes(eMHoliday) > 0;
                return hasOpen;
            }
            
            if (eMHoliday == EM_HolidayType.LUCKY_WHEEL)
            {
                var canRoll = GetLuckWheelFreeTimes() > 0;
                return canRoll;
            }
            
            if (eMHoliday == EM_HolidayType.MONEY_WHEEL)
            {
                var canRoll = IsMoneyWheelCanRoll();
                return canRoll;
            }
            
            if (eMHoliday == EM_HolidayType.SLOTS)
            {
                var canRoll = GetSlotFreeTimes() > 0;
                return canRoll;
            }
            
            if (eMHoliday == EM_HolidayType.JR_EXCHANGE)
            {
                var canExchange = JrExchangeFreeTimes() > 0;
                return canExchange;
            }

            if (eMHoliday == EM_HolidayType.DAILY_CHARGE || eMHoliday == EM_HolidayType.MONTH_LEAP)
            {
                // A non-empty claimable list is enough for daily charge and month leap.
                var rewards = GetHolidayUnitInfo(eMHoliday);

                var has = rewards.hdata.canRewards.Count > 0;
                return has;
            }
            
            if (eMHoliday == EM_HolidayType.DEFEND_TIMES || eMHoliday == EM_HolidayType.ARENA_TIMES ||
                eMHoliday == EM_HolidayType.ALTAR_ROB_TIMES)
            {
                // Shows the dot when any tier's goal is met and not yet claimed. Example: times 5
                // with goals 3 (claimed) and 5 (unclaimed) finds the second tier.
                var find = false;
                var times = Singleton<HolidayData>.Instance.GetTimes(eMHoliday);
                var cfgId = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(eMHoliday).cfgid;
                var holidayTimes = HolidayTimes_info.GetByCfgId(cfgId);
                foreach (var holidayTime in holidayTimes)
                {
                    var isRewardGetted =
                        Singleton<HolidayData>.Instance.IsRewardGetted(eMHoliday, holidayTime.index);
                    // find is reassigned on each tier, so the break is what keeps a true result.
                    find = times >= holidayTime.goal && !isRewardGetted;
                    if (find)
                    {
                        break;
                    }
                }
                return find;
            }
            
            if (eMHoliday == EM_HolidayType.MONEY_CHARGE_REWARD)
            {
                var cfgId = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_CHARGE_REWARD).cfgid;
                var holidayCharges = HolidayMoneyCharge_info.GetByCfgId(cfgId);
                foreach (var holidayCharge in holidayCharges)
                {
                    var cur = Singleton<HolidayData>.Instance.GetMoneyChargeCharge();
                    var goal = holidayCharge.goal;
                    // Zero or below means the goal is reached: goal 100 with 150 charged gives
                    // -50.
                    var left = goal - cur;
                    var isRewardGetted =
                        Singleton<HolidayData>.Instance.IsMoneyChargeRewardGetted(holidayCharge.index);
                    if (left <= 0 && !isRewardGetted)
                    {
                        return true;
                    }
                }
                
            }
            
            if (eMHoliday == EM_HolidayType.MONEY_CONSUME_REWARD)
            {
                var cfgId = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.MONEY_CONSUME_REWARD).cfgid;
                var holidayConsumes = HolidayMoneyConsume_info.GetByCfgId(cfgId);
                foreach (var holidayConsume in holidayConsumes)
                {
                    var cur = Singleton<HolidayData>.Instance.GetMoneyConsumeConsume();
                    var goal = holidayConsume.goal;
                    // Same goal test as the charge branch, applied to consumption.
                    var left = goal - cur;
                    var isRewardGetted =
                        Singleton<HolidayData>.Instance.IsMoneyConsumeRewardGetted(holidayConsume.index);
                    if (left <= 0 && !isRewardGetted)
                    {
                        return true;
                    }
                }
            }

            if (eMHoliday == EM_HolidayType.JR_SIGN)
            {
                var holidayInfo = Singleton<HolidayData>.Instance
                    .GetHolidayUnitInfo(EM_HolidayType.JR_SIGN);
                // This branch alone tolerates a missing entry.
                if (holidayInfo != null)
                {
                    var cfgId = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.JR_SIGN).cfgid;
                    var holidayJrSigns = HolidayJrSign_info.GetByCfgId(cfgId);
                    foreach (var holidayJrSign in holidayJrSigns)
                    {
                        var state = Singleton<HolidayData>.Instance.GetJrSignState(holidayJrSign.index);
                        // 1 is the claimable state from GetJrSignState.
                        if (state == 1)
                        {
                            return true;
                        }
                    }
                }
                           
            }
            
            if (eMHoliday == EM_HolidayType.Share_Times)
            {
                var curTimes = GetShareTimes();
                var maxTimes = GetMaxShareTimes();
                // Shows the dot while the shares used stay below the maximum kept in hdata.times.
                var result = curTimes < maxTimes; 
                return result;
            }
                       
            // Reached for types with no branch and for branches that found nothing to claim.
            return false;
        }

        public void C2S_HolidayShare()
        {
            // Sends a share count of 1 with the sequence and time taken from NetManager; the local
            // share count is not changed here.
            var c2sMsg = new cs.C2S_HolidayShare
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                times = 1
            };
            Singleton<NetManager>.Instance.Send(c2sMsg);
        }

        public int GetShareTimes()
        {
            var holiday = GetHolidayUnitInfo(EM_HolidayType.Share_Times);
            return holiday.hdata.value;
        }
        
        public int GetMaxShareTimes()
        {
            var holiday = GetHolidayUnitInfo(EM_HolidayType.Share_Times);
            // For the share event, hdata.times holds the maximum and hdata.value the number used.
            return holiday.hdata.times;
        }

        public void AddShareTimes()
        {
            var oldTimes = GetShareTimes();
            // Increments by one through SetShareTimes and dispatches no red-dot event.
            SetShareTimes(oldTimes + 1);
        }
        
        public void SetShareTimes(int value)
        {
            var holiday = GetHolidayUnitInfo(EM_HolidayType.Share_Times);
            // Does nothing when there is no share entry.
            if (holiday != null)
            {
                holiday.hdata.value = value;
            }
        }

        /// <summary>
        /// Receives EVT_NEXTDAY through the listener added in the constructor.
        /// </summary>
        public void OnNextDay(object value)
        {
            
        }
    }
}
