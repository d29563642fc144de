/*
 * Decides which main-screen feature entries are unlocked, which show a red notification dot, and
 * which icon each uses. Features are identified by Em_Func values, grouped into a left-hand list
 * and a pop-up list. IsOpen mostly compares the player's highest reached level with a per-feature
 * config threshold, and HasRedPoint first requires IsOpen and then asks the owning feature's data
 * singleton. The constructor subscribes to the max-level event, and OpenFunction broadcasts a
 * feature-open event carrying the Em_Func value.
 */
using cs;
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 与功能开启相关数据
    /// </summary>
    public class FunctionData : Singleton<FunctionData>
    {
        /// <summary>
        /// 协议定义的功能ID，禁止调整
        /// </summary>
        public enum Em_Func
        {
            /// <summary>
            /// The numeric values are sent in protocol messages, so reordering or renumbering
            /// members changes what the server receives.
            /// </summary>
            Mail = 0,
            Task = 1,
            WeaponTask = 2,
            Star = 3,
            OfflineGold = 4,
            Holiday = 5,        //活动当中嵌套活动（与协议定义不一致）
            Sign = 6,
            Defence = 7,
            CardCopy = 8,
            FreeLife = 9,
            Mine = 10,
            WarPath = 11,
            MysteryShop = 12,
            Arena = 13,
            Altar = 14,
            OpenServer = 15,    //运营活动总入口
            Petbonus = 16,
            AutoFight = 17,
            Chat = 18,
            AutoFightReward = 19,
            Horse = 20,         //骑术
            Weapon = 21         //装备升级
        }

        /// <summary>
        /// 重要入口，显示在主界面左边
        /// </summary>
        public static List<Em_Func> listFuncs = new List<Em_Func>
        {
            Em_Func.Sign,
            Em_Func.Altar,

            Em_Func.Defence, //常驻
            Em_Func.CardCopy, //常驻主城后
            Em_Func.FreeLife, //常驻主城后
            Em_Func.Mine, //常驻
            Em_Func.WarPath, //主城后
            Em_Func.MysteryShop, //主城后
            Em_Func.Arena, //常驻
        };      
        /// <summary>
        /// 次要入口，弹框显示在主界面右上方
        /// </summary>
        public static List<Em_Func> popFuncs = new List<Em_Func>
        {
            Em_Func.Mail, //常驻
            Em_Func.Task, //主城前
            Em_Func.WeaponTask, //主城前
            Em_Func.Star,//常驻
            Em_Func.OfflineGold, //常驻
            Em_Func.Petbonus,//常驻
            Em_Func.AutoFightReward,
            Em_Func.AutoFight,
            Em_Func.Holiday, //常驻整合
            Em_Func.OpenServer, //常驻整合             
        };    

        /// <summary>
        /// 功能入口图标路径
        /// </summary>
        public string FuncIcon(Em_Func func)
        {
            // Any value without a case, including Chat, Horse and Weapon, gets an empty path.
            switch(func)
            {
                case Em_Func.Holiday: return "UGUI/icon/activity/pop_common";
                case Em_Func.Altar: return "UGUI/icon/activity/pop_altar";
                case Em_Func.Arena: return "UGUI/icon/activity/pop_arena";
                case Em_Func.AutoFight: return "UGUI/icon/activity/pop_autofight";
                case Em_Func.AutoFightReward: return "UGUI/icon/activity/pop_autofightreward";
                case Em_Func.CardCopy: return "UGUI/icon/activity/pop_cardcopy";
                case Em_Func.Defence: return "UGUI/icon/activity/pop_defence";
                case Em_Func.FreeLife: return "UGUI/icon/activity/pop_freelife";
                case Em_Func.WarPath: return "UGUI/icon/activity/pop_guildboss";
                case Em_Func.Mail: return "UGUI/icon/activity/pop_message";
                case Em_Func.Mine: return "UGUI/icon/activity/pop_mine";
                case Em_Func.MysteryShop: return "UGUI/icon/activity/pop_mysteryhop";
                case Em_Func.OfflineGold: return "UGUI/icon/activity/pop_offlinegold";
                case Em_Func.OpenServer: return "UGUI/icon/activity/pop_opensever";
                case Em_Func.Petbonus: return "UGUI/icon/activity/pop_petbonus";
                case Em_Func.Sign: return "UGUI/icon/activity/pop_sign";
                case Em_Func.Star: return "UGUI/icon/activity/pop_star";
                case Em_Func.Task: return "UGUI/icon/activity/pop_task";
                case Em_Func.WeaponTask: return "UGUI/icon/activity/pop_weapontask";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// 构造函数(动态添加等级改变事件)
        /// </summary>
        public FunctionData()
        {
            // GlobalVar.CurrentRoot must already be set when the singleton is first built, since
            // its root object is used as the listener owner.
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.rootGameObject, EM_Event.EVT_MAX_LEVEL, OnMaxLevel);
        }

        /// <summary>
        /// 功能开启条件限制
        /// </summary>
        /// <param name="eFunc"></param>
        /// <returns></returns>
        public bool IsOpen(Em_Func eFunc)
        {
            // Highest level ever reached, not the current level, so unlocked features stay
            // unlocked.
            int maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
            switch (eFunc)
            {
                // Uses element 1 of the OPEN_LEVEL_SM entry rather than the default element.
                case Em_Func.Altar:             return Singleton<StatisticsData>.Instance.GetMaxLevel() >= GameConst_info.GetIntValue("OPEN_LEVEL_SM",1);
                // These cases depend on feature state rather than level, so the matching
                // HasRedPoint cases can simply return true.
                case Em_Func.AutoFight:         return Singleton<AutofightModel>.Instance.IsCanAutoFight();
                case Em_Func.AutoFightReward:   return Singleton<AutofightModel>.Instance.GetAutoFightRewards() != null;
                case Em_Func.OfflineGold:       return Singleton<OfflineData>.Instance.GetGold() > 0;
                case Em_Func.Petbonus:          return Singleton<LevelData>.Instance.IsHaveLevelRewards();
                case Em_Func.Mail:              return maxLevel >= GameConst_info.GetIntValue("MESSAGE_OPEN_LEVEL");
                case Em_Func.OpenServer:        return maxLevel >= GameConst_info.GetIntValue("OPENSERVER_OPEN_LEVEL")
                                                    && Singleton<FestivityData>.Instance.IsFestivityOpen();
                case Em_Func.Defence:           return maxLevel >= GameConst_info.GetIntValue("OPEN_LEVEL_CASTLE");
                // FreeLife and CardCopy share the same threshold, as do WeaponTask and Weapon.
                case Em_Func.FreeLife:          return maxLevel >= GameConst_info.GetIntValue("CARD_COPY_OPEN_LEVEL");
                case Em_Func.MysteryShop:       return maxLevel >= GameConst_info.GetIntValue("R_STORE_MYSTERY_OPEN_LEVEL");
                case Em_Func.CardCopy:          return maxLevel >= GameConst_info.GetIntValue("CARD_COPY_OPEN_LEVEL");
                case Em_Func.Mine:              return maxLevel >= GameConst_info.GetIntValue("OPEN_LEVEL_MINE");
                case Em_Func.Arena:             return maxLevel >= GameConst_info.GetIntValue("OPEN_LEVEL_ARENA");
                case Em_Func.Task:              return maxLevel >= GameConst_info.GetIntValue("OPEN_LEVEL_TASK");
                // Holiday also needs the AssetManager sh flag to be false.
                case Em_Func.Holiday:           return maxLevel >= GameConst_info.GetIntValue("HOLIDAY_OPEN_LEVEL") && !Singleton<AssetManager>.Instance.sh;
                case Em_Func.Star:              return maxLevel >= GameConst_info.GetIntValue("EQUIP_STAR_LEVEL");
                case Em_Func.WeaponTask:        return maxLevel >= GameConst_info.GetIntValue("WEAPON_OPEN_LEVEL");
                case Em_Func.Weapon:            return maxLevel >= GameConst_info.GetIntValue("WEAPON_OPEN_LEVEL");
                    
                // Sign, WarPath, Chat and Horse have no condition here and are always open.
                default:                        return true;
            }
        }

        /// <summary>
        /// 功能图标小红点条件限制
        /// </summary>
        /// <param name="eFunc"></param>
        /// <returns></returns>
        public bool HasRedPoint(Em_Func eFunc)
        {
            // A closed feature never shows a dot, whatever its data says.
            if (!IsOpen(eFunc)) return false;
            switch(eFunc)
            {
                case Em_Func.Mail: return Singleton<MailData>.Instance.GetTotalUnreadCount() > 0;
                case Em_Func.Chat: return Singleton<ChatData>.Instance.GetUnReadCountAll() > 0;
                case Em_Func.OfflineGold: return Singleton<OfflineData>.Instance.GetGold() > 0;
                case Em_Func.Sign: return !Singleton<SignData>.Instance.IsSignToday();
                case Em_Func.Altar: return false;
                case Em_Func.Defence: 
                    {
                        bool campFightState = true;
                        bool notCampFightState = true;

                        int leftCDTime = Singleton<DefendData>.Instance.GetLeftCDTime();
                        int fightTime = Singleton<DefendData>.Instance.GetFightTimes();

                        // Combining these flags reduces to: fights remain and the cooldown has run
                        // out. With 2 fights and 30 seconds left there is no dot; with 2 fights
                        // and 0 left there is a dot.
                        bool bFulTime = (fightTime > 0 && leftCDTime > 0);

                        notCampFightState = !bFulTime;
                        campFightState = (fightTime > 0 && !bFulTime);
                        
                        return notCampFightState && campFightState;
                    }
                case Em_Func.FreeLife:
                    {
                        bool nextTime;
                        // The out value is not used, only the availability result.
                        var bCanGet = Singleton<CardCopyData>.Instance.IsFreeLifeCanGet(out nextTime);
                        return bCanGet;
                    }
                case Em_Func.Mine: return Singleton<MineData>.Instance.GetMyMineId() > 0 && Singleton<MineData>.Instance.GetLeftOwnTimes() > 0;
                // All three conditions must hold, starting with zero boss challenges recorded.
                case Em_Func.WarPath: return Singleton<WarPathData>.Instance.GetBossChanllangeTimes() == 0 && Singleton<WarPathData>.Instance.isOpen() && Singleton<WarPathData>.Instance.isIdle();
                // The dot appears once the shop cooldown time has been reached by the server
                // clock.
                case Em_Func.MysteryShop: return GlobalVar.Me.randomShopData.black_cdTime <= Singleton<TimeUtils>.Instance.serverTime;
                case Em_Func.Arena: return Singleton<ArenaData>.Instance.IsCanGetReward();
                case Em_Func.Task: return Singleton<TaskData>.Instance.HasRedPoint();
                case Em_Func.Star: return Singleton<MoneyData>.Instance.GetStar() > 0;                
                // These three are already fully decided by IsOpen, which gates this method.
                case Em_Func.Petbonus: return true; //等级礼包
                case Em_Func.AutoFightReward: return true; //自动战斗收集
                case Em_Func.AutoFight: return true; //自动战斗开启
                case Em_Func.Holiday: return Singleton<HolidayData>.Instance.HasRedPoint();
                case Em_Func.OpenServer: return Singleton<FestivityData>.Instance.HasRedPoint();
                case Em_Func.WeaponTask: return Singleton<WeaponTaskData>.Instance.HasRedPoint();
                case Em_Func.Weapon: return Singleton<WeaponData>.Instance.HasRedPoint();
                // Horse and any unlisted value show no dot.
                default: return false;
            }
        }

        /// <summary>
        /// 通用功能开放回调，主要用于需要播开启特效的
        /// </summary>
        /// <param name="param"></param>
        public void OnMaxLevel(object param)
        {
            int level = Singleton<StatisticsData>.Instance.GetMaxLevel();
        }
		
        /// <summary>
        /// 用于手动打开功能（弊端是无法屏蔽功能无法打开的情况）
        /// </summary>
        public void OpenFunction(Em_Func func)
        {
            // Listeners receive the Em_Func value as the event parameter.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_FUNCTION_OPEN, func);
        }
    }
}
