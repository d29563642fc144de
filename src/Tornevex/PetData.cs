/*
 * Keeps the player's pet state and works out pet stats and rewards from configuration constants
 * and other game singletons. The constructor loads skill tables from GameConst_info and the
 * Pet_info config map; Init then copies the player's level, which the skill-index, attack-rate,
 * DPS and upgrade-cost methods read through GetLv. Reward counters live as decimal strings in
 * partnerData.unrewardList: OnNextLevel, OnMaxLevel and the reborn handlers add to them through
 * GetLevelReward, which creates missing entries. Level-up reports are held back by a 10-second
 * timer in SendData and sent by Send, or sent at once on game exit; most setters dispatch an
 * EventManager event.
 */
using System.Collections.Generic;
using System;
using cs;
using UnityEngine.UI;
using UnityEngine;
using System.Timers;
using Tornevex;

namespace Tornevex
{
    public class PetData : Singleton<PetData>
    {
        /// <summary>
        /// Every Pet_info config keyed by id; GetUpNum iterates it and GetAllCardConfigs hands out
        /// the same dictionary.
        /// </summary>
        private Dictionary<object, Pet_info> cDatas = null;

        public bool isFullScreen = false;

        public int sIndex = 0;
        public int[] sArr = new int[] { 1, 25, 100, 1000 };

        /// <summary>
        /// Created on the first SendData call and reused after that; Send does nothing while it is
        /// null.
        /// </summary>
        private System.Timers.Timer sendT;
        /// <summary>
        /// Pending report as [level, gold string]. "0" in slot 0 means nothing is pending, so a
        /// level of 0 stored here also reads as nothing pending.
        /// </summary>
        private string[] sendData = new string[] { "0", "0" };

        /// <summary>
        /// Memo of CalcBBATKRate results keyed by level.
        /// </summary>
        private Dictionary<int, BigInteger> _bbAtkRate;

        //宝宝技能表相关
        public int BB_SKILL_COUNT;
        /// <summary>
        /// Read once in the constructor. BB_SKILL_NINE and BB_SKILL_TEN hold [start level, level
        /// step, ratio], as CalcBBATKRate reads them. BB_SKILL_UNLOCK_LV and BB_SKILL_RATIO_INDEX
        /// have 8 entries and are indexed up to BB_SKILL_COUNT, so that count must not exceed 8.
        /// </summary>
        public int BB_ATK_BASE_RATIO;
        public double BB_ATK_HURT_BASE_RATIO;
        public double EQUIP_UPLEVEL_COST_MONEY_RATIO;
        public int BB_ACTIVE_SKILL_START;
        public int BB_ACTIVE_SKILL_COUNT;
        public int[] BB_SKILL_NINE;
        public int[] BB_SKILL_TEN;
        public int[] BB_SKILL_UNLOCK_LV;
        public int[] BB_SKILL_RATIO_INDEX;
        public double[] BB_SKILL_RATIO;

        /// <summary>
        /// Working copy of the pet level. Init fills it from runicData and SetLv changes only this
        /// copy.
        /// </summary>
        private EncryptInt level;

        /// <summary>
        /// Loads every constant first, because the skill and DPS methods index these arrays
        /// directly. It also registers a game-exit handler that flushes any pending level report
        /// without waiting for the timer.
        /// </summary>
        public PetData()
        {
            BB_SKILL_COUNT = GameConst_info.GetIntValue("BB_SKILL_COUNT");
            BB_ATK_BASE_RATIO = GameConst_info.GetIntValue("BB_ATK_BASE_RATIO");
            BB_ATK_HURT_BASE_RATIO = GameConst_info.GetValue("BB_ATK_HURT_BASE_RATIO");
            EQUIP_UPLEVEL_COST_MONEY_RATIO = GameConst_info.GetValue("EQUIP_UPLEVEL_COST_MONEY_RATIO");
            BB_ACTIVE_SKILL_START = GameConst_info.GetIntValue("BB_ACTIVE_SKILL_START");
            BB_ACTIVE_SKILL_COUNT = GameConst_info.GetIntValue("BB_ACTIVE_SKILL_COUNT");
            BB_SKILL_NINE = new int[]{
                (int)GameConst_info.GetValue("BB_SKILL_NINE",0),
                (int)GameConst_info.GetValue("BB_SKILL_NINE",1),
                (int)GameConst_info.GetValue("BB_SKILL_NINE",2)
            };
            BB_SKILL_TEN = new int[]{
                (int)GameConst_info.GetValue("BB_SKILL_TEN",0),
                (int)GameConst_info.GetValue("BB_SKILL_TEN",1),
                (int)GameConst_info.GetValue("BB_SKILL_TEN",2)
            };
            BB_SKILL_UNLOCK_LV = new int[]{
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",0),
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",1),
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",2),
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",3),
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",4),
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",5),
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",6),
                (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV",7)
            };
            BB_SKILL_RATIO_INDEX = new int[]{
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",0),
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",1),
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",2),
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",3),
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",4),
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",5),
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",6),
                (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX",7),
            };
            BB_SKILL_RATIO = new double[]{
                GameConst_info.GetValue("BB_SKILL_RATIO",0),
                GameConst_info.GetValue("BB_SKILL_RATIO",1),
                GameConst_info.GetValue("BB_SKILL_RATIO",2),
                GameConst_info.GetValue("BB_SKILL_RATIO",3),
            };


            cDatas = Singleton<GameConfigManager>.Instance.GetConfigMap<Pet_info>();
            _bbAtkRate = new Dictionary<int, BigInteger>();

            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_GAME_EXIT, (value) => {
                // Same message that Send builds. It is only sent when a report is waiting.
                if (sendData[0] != "0")
                {
                    C2S_MagicRunicLevelUp send = new C2S_MagicRunicLevelUp()
                    {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        level = int.Parse(sendData[0]),
                        t_gold = sendData[1]
                    };
                    Singleton<NetManager>.Instance.Send(send);
                }
            });
        }

        /// <summary>
        /// Must run before the level-based methods, all of which go through GetLv.
        /// </summary>
        public void Init()
        {
            level = GlobalVar.Me.runicData.level;
        }

        public Dictionary<object, Pet_info> GetAllCardConfigs()
        {
            return cDatas;
        }

        public int GetCurPartnerId()
        {
            return GlobalVar.Me.partnerData.curId;
        }
        /// <summary>
        /// Writes straight into the player's partner data and then notifies listeners with
        /// EVT_PARTNER.
        /// </summary>
        public void SetCurPartnerId(int id)
        {
            GlobalVar.Me.partnerData.curId = id;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_PARTNER);
        }

        /// <summary>
        /// Adding the pet is idempotent, but EVT_DPS fires even when the pet was already owned, so
        /// listeners can refresh DPS.
        /// </summary>
        public void GetNewBB(int id)
        {
            if (!isHaveBB(id))
            {
                GlobalVar.Me.partnerData.ownlist.Add(id);
            }
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
        }

        // true 是  false 否
        public bool isHaveBB(int id)
        {
            bool isOwn = false;
            foreach (var itemId in GlobalVar.Me.partnerData.ownlist)
            {
                if (itemId == id)
                {
                    isOwn = true;
                    break;
                }
            }
            return isOwn;
        }

        public int GetLv()
        {
            return level;
        }

        /// <summary>
        /// Dispatches EVT_PARTNER_LEVEL after the change. This copy is not written back to
        /// runicData.
        /// </summary>
        public void SetLv(int lv)
        {
            level = lv;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_PARTNER_LEVEL);
        }

        public int GetCurPartnerFiveMent()
        {
            var config = Pet_info.Get(GlobalVar.Me.partnerData.curId);
            return config.e_five_element;
        }

        //是否要购买
        public bool IsNeedBuy(int id)
        {
            foreach (var item in Singleton<ShopData>.Instance.GetAllShopConfigs().Values)
            {
                if (item.type_get == 5 && item.reward_value == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same search as IsNeedBuy, but returns the matching shop id, or 0 when no entry matches.
        /// </summary>
        public int GetShopIDById(int id)
        {
            foreach (var item in Singleton<ShopData>.Instance.GetAllShopConfigs().Values)
            {
                if (item.type_get == 5 && item.reward_value == id)
                {
                    return item.id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the 1-based index of the highest unlocked skill. From BB_SKILL_NINE[0] upward
        /// the answer is 9 or 10. It is 10 only when lv is at least 1000 and lv % 1000 is below the
        /// step BB_SKILL_NINE[1]; for example, with step 25, lv 2010 gives 10 and lv 2030 gives 9.
        /// </summary>
        public int GetPreSkillIndex()
        {
            int lv = GetLv();
            int lv1 = BB_SKILL_NINE[0];
            if (lv >= lv1)
            {
                int lvoff = BB_SKILL_NINE[1];
                if (lv / 1000 > 0 && lv % 1000 < lvoff) 
                {
                    return 10;
                }
                return 9;
            }
            else {
                // Scans the unlock levels from highest to lowest and returns the first one
                // reached. For example, with unlock levels 10, 25, 50 and lv 30 it returns 2, and
                // 0 when lv is below every unlock level.
                int count = BB_SKILL_COUNT;
                for (int i = count; i > 0; i--)
                {
                    int needLv = BB_SKILL_UNLOCK_LV[i - 1];
                    if (lv >= needLv)
                    {
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the index of the skill to unlock next. Below the last table unlock level, it
        /// scans downward and returns one past the highest unlocked skill, or 1 when none is
        /// unlocked yet.
        /// </summary>
        public int GetNxtSkillIndex()
        {
            int lv = GetLv();
            int count = BB_SKILL_COUNT;
            int lastSkillLvStart = BB_SKILL_UNLOCK_LV[count - 1];
            if (lv < lastSkillLvStart) {

                for (int i = count - 1; i > 0; i--)
                {
                    int needLv = BB_SKILL_UNLOCK_LV[i - 1];
                    if (lv >= needLv)
                    {
                        return i + 1;
                    }
                }
            }
            else
            {
                int lvoff = BB_SKILL_NINE[1];
                // Picks 10 when the next step would cross a thousand. For example, with step 25,
                // lv 1980 gives 980 + 25 = 1005 ≥ 1000, so the result is 10.
                if (lv / 1000 > 0 && (lv % 1000 + lvoff) >= 1000)
                {
                    return 10;
                }
                return 9;
            }
            return 1;
        }

        /// <summary>
        /// For table skills, index is 1-based into BB_SKILL_UNLOCK_LV. For 9 and 10 the result is
        /// the next multiple of the step strictly above lv. For example, step 25 with lv 130 gives
        /// 130 - 5 + 25 = 150, and lv 125 also gives 150. Any other index above the table returns
        /// 0.
        /// </summary>
        public int GetNxtSkillLv(int index)
        {
            int count = BB_SKILL_COUNT;
            if (index <= count)
            {
                return BB_SKILL_UNLOCK_LV[index - 1];
            }

            int lv = GetLv();
            if (index == 9)
            {
                int lvoff = BB_SKILL_NINE[1];
                return lv - lv % lvoff + lvoff;
            }
            if (index == 10)
            {
                int lvoff = BB_SKILL_TEN[1];
                return lv - lv % lvoff + lvoff;
            }

            return 0;
        }

        /// <summary>
        /// Passing lv = 0 means the current level. The result is the base DPS scaled by the
        /// pet-attack buff and the month-card ratio, plus the player's total DPS times the summed
        /// rune and equipment click share.
        /// </summary>
        public BigInteger GetPartnerDps(int lv = 0)
        {
            int lvInt = lv == 0 ? GetLv() : lv;
            var bdps = GetPartnerBaseDps(lvInt);

            //伙伴加成 整个里面来混加
            bdps *= (BigInteger)(1 + Singleton<BuffData>.Instance.GetBBATKAddtion());
            bdps *= (BigInteger)(1 + Singleton<BuffData>.Instance.GetDpsAddRatioMonthCard());

            bdps += (Singleton<PlayerData>.Instance.GetTotalDps() * (BigInteger)(Singleton<FuwenData>.Instance.GetFuwenSkillData(FuwenType.ClickSkill,FuwenTypeEffect.Click) + Singleton<EquipData>.Instance.GetBBClickHurt()));

            return bdps;
        }

        /// <summary>
        /// Passing lv = 0 means the current level. The base is lv × BB_ATK_BASE_RATIO times the
        /// skill rate for that level, then multiplied by soul, equipment, achievement, task,
        /// owned-pet upgrade (type 1) and reborn factors in turn.
        /// </summary>
        public BigInteger GetPartnerBaseDps(int lv = 0)
        {
            int lvInt1 = lv == 0 ? GetLv() : lv;
            int baseRatio = BB_ATK_BASE_RATIO;
            BigInteger ret = lvInt1 * baseRatio;
            ret *= GetBBATKRate(lvInt1);

            ret *= 1 + Singleton<StatisticsData>.Instance.GetSoulRatio();

            ret *= (BigInteger)(1.0 + Singleton<EquipData>.Instance.getGlobalDPSAddition());
            ret *= (BigInteger)(1.0 + Singleton<AchievementData>.Instance.GetDpsAddRatio());
            ret *= (BigInteger)(1.0 + Singleton<TaskData>.Instance.GetDpsAddRatio());


            ret *= (BigInteger)(1 + GetUpNum(1));

            ret *= (BigInteger)(1.0 + GetDpsAddRatio());


            return ret;
        }

        /// <summary>
        /// Warpath DPS times the sum of the fixed 0.03 and the rune click value. It does not depend
        /// on the pet level.
        /// </summary>
        public BigInteger GetPartnerWarPathDps()
        {
            BigInteger ret = Singleton<PlayerData>.Instance.GetWarpathTotalDPS() * (BigInteger)(0.03 + Singleton<FuwenData>.Instance.GetFuwenSkillData(FuwenType.ClickSkill,FuwenTypeEffect.Click));
            return ret;
        }

        /// <summary>
        /// Entries are never evicted, so each one reflects the skill constants as they were when
        /// that level was first asked for.
        /// </summary>
        public BigInteger GetBBATKRate(int lv)
        {
            if (_bbAtkRate.ContainsKey(lv))
            {
                return _bbAtkRate[lv];
            }

            var rate = CalcBBATKRate(lv);
            _bbAtkRate[lv] = rate;
            return rate;
        }

        /// <summary>
        /// Multiplies together the ratio of every unlocked table skill. BB_SKILL_RATIO_INDEX holds
        /// 1-based positions into BB_SKILL_RATIO, hence the index - 1.
        /// </summary>
        public BigInteger CalcBBATKRate(int lv)
        {
            BigInteger ret = 1;
            int count = BB_SKILL_COUNT;
            for (int i = 0; i < count; i++)
            {
                int needLv = BB_SKILL_UNLOCK_LV[i];
                if (lv >= needLv)
                {
                    int index = BB_SKILL_RATIO_INDEX[i];
                    var ratio = BB_SKILL_RATIO[index - 1];
                    ret *= (BigInteger)ratio;
                }
            }
            // Skills 9 and 10 stack once per full step past their start level. For example, with
            // start 200, step 25 and lv 260, index = 60 / 25 + 1 = 3, so the ratio is applied
            // cubed.
            int lv1 = BB_SKILL_NINE[0];
            if (lv >= lv1)
            {
                int lvOff = BB_SKILL_NINE[1];
                double ratio = BB_SKILL_NINE[2];
                int index = (lv - lv1) / lvOff + 1;
                ret *= PowHelper.Pow(ratio, index);
            }
            int lv2 = BB_SKILL_TEN[0];
            if (lv >= lv2)
            {
                int lvOff = BB_SKILL_TEN[1];
                double ratio = BB_SKILL_TEN[2];
                int index = (lv - lv2) / lvOff + 1;
                ret *= PowHelper.Pow(ratio, index);
            }

            return ret;
        }

        /// <summary>
        /// Cost of buying addLv levels from the current level. Each level k costs 30 × q^k with q =
        /// 1 + EQUIP_UPLEVEL_COST_MONEY_RATIO, so levels lv through lv + addLv - 1 are summed as a
        /// geometric series. With ratio 0.1, lv 0 and addLv 2: 30 × (1 - 1.21) / -0.1 = 63 = 30 +
        /// 33. addLv 0 costs 0.
        /// </summary>
        public BigInteger GetLvUpCost(int addLv)
        {
            var lv = GetLv();
            //购买升级常量
            var BB_UPGRADE_COST = new BigInteger(30);
            //购买升级倍率
            var EQUIP_UPLEVEL_COST_MONEY_RATIO = this.EQUIP_UPLEVEL_COST_MONEY_RATIO;
            
            var q = 1 + EQUIP_UPLEVEL_COST_MONEY_RATIO;
            //现在是lv级.计算lv+1级购买到lv+1+addlv一共multi级的价格
            //等比数列求和
            var cost = BB_UPGRADE_COST * PowHelper.Pow(q, lv) * (1 - PowHelper.Pow(q, addLv)) / (-EQUIP_UPLEVEL_COST_MONEY_RATIO);
            // Applies the pet level-up cost rune as a fractional discount.
            cost *= (BigInteger)(1 - Singleton<FuwenData>.Instance.GetFuwenSkillData(FuwenType.PetSkill, FuwenTypeEffect.PetLevelUpCost));

            return cost;
        }

        /// <summary>
        /// Sums e_up_num over owned pets whose e_up_type matches, then divides by 10000. For
        /// example, owned values 500 and 1500 give 0.2. Type 0 always yields 0.
        /// </summary>
        public double GetUpNum(int type)
        {
            if (type == 0)
            {
                return 0;
            }
            double num = 0;
            foreach (var item in cDatas.Values)
            {
                if (item.e_up_type == type && isHaveBB(item.id))
                {
                    num += item.e_up_num;
                }
            }
            return (double)num / 10000;
        }

        // 使用宝宝技能 获得的额外属性
        public double GetBossAdd(AttributeType type, int id = 0)
        {
            int lvId = id == 0 ? GetCurPartnerId() : id;
            var c = Pet_info.Get(lvId);
            BigInteger ret = new BigInteger(0);
            if (0 != c.e_five_element)
            {
                ret = c.attribute.Get((int)type);
            }
            int retInt = BigInteger.ToInt32(ret);
            return (double)retInt / 10000;
        }
        /// <summary>
        /// Caps fiveT at 5 and maps 1..5 onto the five AttributeType values that follow on from Hp.
        /// For example, fiveT 7 is treated as 5, which gives Hp + 4.
        /// </summary>
        public double GetBossAdd(int fiveT, int id = 0)
        {
            int fiveLivle = Math.Min(5, fiveT);
            AttributeType attType = (AttributeType)((int)AttributeType.Hp + fiveLivle - 1);

            return GetBossAdd(attType, id);
        }
        //符文增幅
        public double GetPartnerCrit()
        {
            double ret = Singleton<EquipData>.Instance.GetCritRate();

            ret += Singleton<FuwenData>.Instance.GetFuwenSkillData(FuwenType.ClickSkill, FuwenTypeEffect.PetBaseCrit);

            return ret;
        }

        /// <summary>
        /// Starts from the configured crit-damage base and adds the equipment and rune bonuses.
        /// </summary>
        public double GetPartnerCritHurtRate()
        {
            double ret = BB_ATK_HURT_BASE_RATIO;

            ret += Singleton<EquipData>.Instance.GetCritHurtRate();

            ret += Singleton<FuwenData>.Instance.GetFuwenSkillData(FuwenType.ClickSkill, FuwenTypeEffect.PetBaseCritHurtRatio);

            return ret;
        }

        /// <summary>
        /// Next reward level after the current level on the grid lvStar + k·lvStep. It is never
        /// below lvStar, and it is strictly above the current level once past lvStar. For example,
        /// start 5, step 10 and lv 23 gives 23 + 10 - 8 = 25, while lv 25 gives 35.
        /// </summary>
        public int GetRewardLv(int lvStar, int lvStep)
        {
            int lv = Singleton<LevelData>.Instance.GetCurLevel();
            if (lv <= lvStar)
            {
                return lvStar;
            }
            return lv + lvStep - (lv - lvStar) % lvStep;
        }

        /// <summary>
        /// Same grid as GetRewardLv, but measured from the highest level reached rather than the
        /// current one.
        /// </summary>
        public int GetOnceRewardLv(int lvStar, int lvStep)
        {
            int lv = Singleton<LevelData>.Instance.GetMaxLevel();
            if (lv <= lvStar)
            {
                return lvStar;
            }

            int temp = lv + lvStep - (lv - lvStar) % lvStep;

            return temp;
        }

        /// <summary>
        /// Builds the display text for a reward type; unknown types give an empty string. val is
        /// scaled by 10000 as in the config.
        /// </summary>
        public string GetAddRewardStr(int type, int val = 0, int lv = 0)
        {
            string str = string.Empty;
            switch (type)
            {
                case AddType.Click:
                    {
                        // Shows the percentage the player would have after one more reborn, not
                        // the current one.
                        var ratio = GetDpsAddRatio(1 + Singleton<StatisticsData>.Instance.GetRebornTimes());
                        var per = ratio * 100;
                        str = per.ToString();
                    }
                    break;
                case AddType.Star:
                    {
                        int temp = val / 10000;
                        str = temp.ToString();
                    }
                    break;
                case AddType.Gold:
                    {
                        var gold = PubDesign.GetOffLineGold(val / 10000, lv + 1);
                        str = gold.ToNumStr();
                    }
                    break;
                case AddType.HLSoul:
                    {
                        // Rounded down, but never shown as less than 1. This matches the amount
                        // OnNextLevel actually grants.
                        int temp = (int)Math.Floor(Singleton<LevelData>.Instance.GetPrimalHeroSoulRewards(lv) * val / 10000.0);
                        if (temp < 1)
                        {
                            temp = 1;
                        }
                        str = temp.ToString();
                    }
                    break;
            }
            return str;
        }

        /// <summary>
        /// Applies only if pet 20003 is owned. The value is reborn count × e_add_value / 10000; for
        /// example, 3 reborns with 500 gives 0.15. rTimes = 0 means the current reborn count.
        /// </summary>
        public double GetDpsAddRatio(int rTimes = 0)
        {
            int HPId = 20003;
            if (isHaveBB(HPId))
            {
                var c = Pet_info.Get(HPId);
                var reTimes = rTimes == 0 ? Singleton<StatisticsData>.Instance.GetRebornTimes() : rTimes;
                return (double)(reTimes * c.e_add_value) / 10000;
            }
            else
            {
                return 0;
            }
        }

        //获取可领取的彩蛋列表
        public List<PartnerStatusInfo> GetLevelRewards()
        {
            List<PartnerStatusInfo> list = new List<PartnerStatusInfo>();
            if (list != null)
            {
                foreach (var item in GlobalVar.Me.partnerData.unrewardList)
                {
                    if (item.value != "0")
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lookup with a side effect: a missing id gets a new "0" entry added to unrewardList.
        /// Without a break, the last matching entry wins if ids repeat.
        /// </summary>
        private PartnerStatusInfo GetLevelReward(int id)
        {
            PartnerStatusInfo info = null;
            foreach (var item in GlobalVar.Me.partnerData.unrewardList)
            {
                if (item.id == id)
                {
                    info = item;
                }
            }

            if (info == null)
            {
                info = new PartnerStatusInfo();
                info.id = id;
                info.value = "0";
                GlobalVar.Me.partnerData.unrewardList.Add(info);
            }
            return info;
        }

        /// <summary>
        /// Overwrites rather than adds; callers add the new amount to the old one before calling.
        /// Dispatches EVT_LEVEL_REWARD.
        /// </summary>
        public void SetLevelReward(int id, string value)
        {
            var info = GetLevelReward(id);
            info.value = value;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_LEVEL_REWARD);
        }

        /// <summary>
        /// Maps a reward type to an item category and currency, defaulting to gold. Click values
        /// are multiplied by 10000 before being passed to ItemUtils.
        /// </summary>
        public ItemDetailInfo GetAddItemType(int addType, string addValue)
        {
            EM_ItemType tableType = EM_ItemType.ITEM_MONEY;
            EM_MoneyType money = EM_MoneyType.GOLD;
            switch (addType)
            {
                case AddType.Click:
                    {
                        tableType = EM_ItemType.ITEM_ATTACK_ADD;
                        int temp = int.Parse(addValue) * 10000;
                        addValue = temp.ToString();
                    }
                    break;
                case AddType.Star:
                    {
                        tableType = EM_ItemType.ITEM_MONEY;
                        money = EM_MoneyType.STAR;
                    }
                    break;
                case AddType.Gold:
                    {
                        tableType = EM_ItemType.ITEM_MONEY;
                        money = EM_MoneyType.GOLD;
                    }
                    break;
                case AddType.HLSoul:
                    {
                        tableType = EM_ItemType.ITEM_MONEY;
                        money = EM_MoneyType.STONE;
                    }
                    break;
                default:
                    tableType = EM_ItemType.ITEM_MONEY;
                    money = EM_MoneyType.GOLD;
                    break;
            }

            var itemInfo = ItemUtils.GetItemDetailInfo((int)tableType, (int)money, addValue);
            return itemInfo;
        }

        /// <summary>
        /// Called per level advance. Each owned bonus pet pays out only on levels e_level_start +
        /// k·e_level_off, adding to its pending string counter.
        /// </summary>
        public void OnNextLevel()
        {
            int CurLevel = Singleton<LevelData>.Instance.GetCurLevel();

            //星
            int cfgId_1 = 20004;
            if (isHaveBB(cfgId_1))
            {
                var c = Pet_info.Get(cfgId_1);
                if (CurLevel >= c.e_level_start && (CurLevel - c.e_level_start) % c.e_level_off == 0)
                {
                    BigInteger curCP = new BigInteger(GetLevelReward(cfgId_1).value);
                    // The amount for pet 20004 comes from the offline-gold formula at the next
                    // level, using e_add_value / 10000.
                    BigInteger getStar = PubDesign.GetOffLineGold((int)(c.e_add_value/10000), CurLevel+1);

                    SetLevelReward(cfgId_1, (curCP + getStar).ToString());
                }
            }

            //远古之魂 
            int cfgId_2 = 20006;
            if (isHaveBB(cfgId_2))
            {
                var c = Pet_info.Get(cfgId_2);
                if (CurLevel >= c.e_level_start && (CurLevel - c.e_level_start) % c.e_level_off == 0)
                {
                    BigInteger curCP = new BigInteger(GetLevelReward(cfgId_2).value);
                    // Pet 20006 gets the level's primal soul reward scaled by e_add_value / 10000,
                    // rounded down and raised to at least 1.
                    long preStoneToPrimal = Singleton<LevelData>.Instance.GetPrimalHeroSoulRewards(CurLevel);
                    double preS = preStoneToPrimal * c.e_add_value / 10000.0;
                    BigInteger getPrimalSoul = (BigInteger)Math.Floor(preS);
                    if (getPrimalSoul < 1)
                    {
                        getPrimalSoul = (BigInteger)1;
                    }

                    SetLevelReward(cfgId_2, (curCP + getPrimalSoul).ToString());
                }
            }
        }

        /// <summary>
        /// Same step rule as OnNextLevel, applied to the statistics max level for pet 20005. This
        /// counter is parsed as an int, not a BigInteger.
        /// </summary>
        public void OnMaxLevel()
        {
            //灵光之晶
            int cfgId = 20005;
            int maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
            if (isHaveBB(cfgId))
            {
                var c = Pet_info.Get(cfgId);
                if (maxLevel >= c.e_level_start && (maxLevel - c.e_level_start) % c.e_level_off == 0)
                {
                    int curCP = int.Parse(GetLevelReward(cfgId).value);
                    int addnum = (int)(c.e_add_value/10000);
                    SetLevelReward(cfgId, (curCP + addnum).ToString());
                }
            }
        }

        //根据当前等级获取当前宝宝技能界面的 技能id
        public int GetShowSkillId()
        {
            int skillId = BB_ACTIVE_SKILL_COUNT;
            int lv = GetLv();
            for (int index = BB_ACTIVE_SKILL_START; index <= BB_ACTIVE_SKILL_COUNT; index++)
            {
                Skill_info ski = Skill_info.Get(index);
                if (lv < ski.level_unlock)
                {
                    skillId = index;
                    break;
                }
            }
            return skillId;
        }

        #region SendData

        /// <summary>
        /// Debounces level reports. The first call stores the values and starts the 10-second
        /// timer. Later calls before Send overwrite the values and restart the countdown, so only
        /// the latest level and gold are sent, 10 seconds after the last call.
        /// </summary>
        public void SendData(int lv, string strGold)
        {
            if (sendData[0] == "0")
            {
                sendData[0] = lv.ToString();
                sendData[1] = strGold;

                if (sendT == null)
                {
                    sendT = new System.Timers.Timer(10 * 1000);
                    sendT.Elapsed += delegate (object sender, ElapsedEventArgs args)
                    {
                        Send();
                    };
                }
                sendT.Start();
                return;
            }

            sendData[0] = lv.ToString();
            sendData[1] = strGold;
            sendT.Stop();
            sendT.Start();
        }
        /// <summary>
        /// Stops the timer and sends the stored pair. It then resets both slots to "0", which marks
        /// the next SendData call as the first of a new batch.
        /// </summary>
        public void Send()
        {
            if (sendT == null) return;

            sendT.Stop();
            C2S_MagicRunicLevelUp send = new C2S_MagicRunicLevelUp()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = int.Parse(sendData[0]),
                t_gold = sendData[1]
            };
            Singleton<NetManager>.Instance.Send(send);
            for (int i = 0; i < sendData.Length; i++)
            {
                sendData[i] = "0";
            }

        }

        #endregion

        /// <summary>
        /// Clears the 20004 counter and drops the level to 1, which fires EVT_PARTNER_LEVEL. If pet
        /// 20003 is owned, its counter goes up by one.
        /// </summary>
        public void OnReborn()
        {
            SetLevelReward(20004, "0");
            SetLv(1);

            //碧沙金楼
            int cfgId = 20003;
            if (isHaveBB(cfgId)) {
                var c = Pet_info.Get(cfgId);
                BigInteger curCP = new BigInteger(GetLevelReward(cfgId).value);
                BigInteger getRei = (BigInteger)1;
                SetLevelReward(cfgId, (curCP + getRei).ToString());
            }
        }

        /// <summary>
        /// Only the 20003 counter goes up; the level and other counters are left as they are.
        /// </summary>
        public void OnSuperReborn()
        {
            //碧沙金楼
            int cfgId = 20003;
            if (isHaveBB(cfgId))
            {
                var c = Pet_info.Get(cfgId);
                BigInteger curCP = new BigInteger(GetLevelReward(cfgId).value);
                BigInteger getRei = (BigInteger)1;
                SetLevelReward(cfgId, (curCP + getRei).ToString());
            }
        }

        /// <summary>
        /// Maps a skill index 1..10 to an icon path. Indexes that share an icon return the same
        /// path, and any other index returns an empty string.
        /// </summary>
        public string GetBBSmallSkillIcon(int index)
        {
            switch (index)
            {
                case 1:
                    return "UGUI/icon/pet_skill/petskillx2";
                case 2:
                    return "UGUI/icon/pet_skill/petskillx2";
                case 3:
                    return "UGUI/icon/pet_skill/petskillx2";
                case 4:
                    return "UGUI/icon/pet_skill/petskillx2_5";
                case 5:
                    return "UGUI/icon/pet_skill/petskillx2_5";
                case 6:
                    return "UGUI/icon/pet_skill/petskillx2_5";
                case 7:
                    return "UGUI/icon/pet_skill/petskillx3";
                case 8:
                    return "UGUI/icon/pet_skill/petskillx3";
                case 9:
                    return "UGUI/icon/pet_skill/petskillx3";
                case 10:
                    return "UGUI/icon/pet_skill/petskillx10";
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Icon path for element index 0..6; anything else returns an empty string.
        /// </summary>
        public string GetElementIcon(int index)
        {
            switch (index)
            {
                case 0:
                    return "UGUI/UI/ico/ico_PetCategory_0";
                case 1:
                    return "UGUI/UI/ico/ico_PetCategory_1";
                case 2:
                    return "UGUI/UI/ico/ico_PetCategory_2";
                case 3:
                    return "UGUI/UI/ico/ico_PetCategory_3";
                case 4:
                    return "UGUI/UI/ico/ico_PetCategory_4";
                case 5:
                    return "UGUI/UI/ico/ico_PetCategory_5";
                case 6:
                    return "UGUI/UI/ico/ico_PetCategory_6";
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Boss icon for elements 1..6, where 6 reuses the icon for 1; anything else returns an
        /// empty string.
        /// </summary>
        public string GetElementBossIcon(int index)
        {
            switch (index)
            {
                case 1:
                    return "UGUI/UI/ico/ico_boss_1";
                case 2:
                    return "UGUI/UI/ico/ico_boss_2";
                case 3:
                    return "UGUI/UI/ico/ico_boss_3";
                case 4:
                    return "UGUI/UI/ico/ico_boss_4";
                case 5:
                    return "UGUI/UI/ico/ico_boss_5";
                case 6:
                    return "UGUI/UI/ico/ico_boss_1";
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Covers only indexes 1..4, 9 and 10; others return an empty string.
        /// </summary>
        public string GetBBSkillIcon(int index)
        {
            switch (index)
            {
                case 1:
                    return "UGUI/icon/pet_skill/petskillx2_5";
                case 2:
                    return "UGUI/icon/pet_skill/petskillx3";
                case 3:
                    return "UGUI/icon/pet_skill/petskillx3_5";
                case 4:
                    return "UGUI/icon/pet_skill/petskillx4";
                case 9:
                    return "UGUI/icon/pet_skill/petskillx3";
                case 10:
                    return "UGUI/icon/pet_skill/petskillx10";
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Only add types 2, 4, 6 and 7 have an icon.
        /// </summary>
        public string GetAddTypeIcon(int index) {
            switch (index)
            {
                case 2:
                    return "UGUI/UI/ico/ico_dpss";
                case 4:
                    return "UGUI/UI/ico/ico_star";
                case 6:
                    return "UGUI/UI/ico/ico_gold";
                case 7:
                    return "UGUI/UI/ico/ico_spirit";
                default:
                    break;
            }
            return string.Empty;
        }

        public string GetClickIcon()
        {
            return "UGUI/UI/ico/ico_PetDpss";
        }

        /// <summary>
        /// Up types 2 and 4 share one icon; unmapped types return an empty string.
        /// </summary>
        public string GetUpTypeIcon(int index)
        {
            switch (index)
            {
                case 1:
                    return "UGUI/UI/ico/ico_dpss";
                case 2:
                    return "UGUI/UI/ico/ico_gold";
                case 3:
                    return "UGUI/UI/ico/ico_time";
                case 4:
                    return "UGUI/UI/ico/ico_gold";
                case 5:
                    return "UGUI/UI/ico/ico_boss_1";
                default:
                    break;
            }
            return string.Empty;
        }
    }
}
