/*
 * Client-side state of the player's artifact system: Init copies per-weapon levels and the advance
 * level from GlobalVar.Me.weaponData, and the rest of the class derives DPS bonuses, red dots and
 * costs from that state plus Weapon_info and GameConst_info config. The advance level doubles as a
 * Weapon_info id, so weapons 1..level count as owned and the current level's row supplies model
 * and advance cost. Level changes go through SetWeaponAdvanceLevel, which raises model and DPS
 * events, and purchases are sent to the server through NetManager. Init must run before any
 * per-weapon level lookup, because the level map is null until then.
 */
using System;
using System.Collections.Generic;

namespace Tornevex
{

    public class WeaponData : Singleton<WeaponData>
    {

        //按照 17.5.06WEAPON.xlsx 文件，项目时存在13个神器，这个Map 对应神器dps的valkue
        public Dictionary<int, EncryptInt> _weaponGems = null;
        //神器功能开启等级
        public int WEAPON_OPEN_LEVEL = GameConst_info.GetIntValue("WEAPON_OPEN_LEVEL");
        //当前神器进化等级  是从1-13 数值
        private EncryptInt weaponAdvanceLevel;
        //最大神器进化等级
        public int maxweaponAdvanceLevel;

        /// <summary>
        /// Mode flags read by ChangeFreeCount and ChangeMoneyCount; isTen is checked first, so it
        /// wins if both are set.
        /// </summary>
        public bool isTen = false;
        public bool isAll = false;
        // 神器转化需要的钻石
        public double TRANSE_GEM_COST = GameConst_info.GetValue("TRANSE_GEM_COST");

        /// <summary>
        /// 初始化
        /// </summary>
        public WeaponData()
        {
        }

        /// <summary>
        /// 获取当前需要展示的模型信息
        /// </summary>
        /// <returns></returns>
        public string GetWeaponM3d()
        {
            // The advance level is used directly as the Weapon_info id, so the model shown follows
            // the current level.
            int weaponLevel = GetWeaponAdvanceLevel();
            return GetWeaponM3dById(weaponLevel);
        }

        /// <summary>
        /// 返回默认的武器信息
        /// </summary>
        /// <returns></returns>
        private Weapon_info GetWeaponM3dDefault()
        {
            int roleDefaultWeaponId = GameConst_info.GetIntValue("ROLE_DEFAULT_WEAPON");
            Weapon_info info = Weapon_info.Get(roleDefaultWeaponId);
            return info;
        }

        /// <summary>
        /// 获取与具体武器相关的m3d
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetWeaponM3dById(int id)
        {
            Weapon_info info = Weapon_info.Get(id);
            return info.m3d;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Init()
        {
            // A fresh map discards levels from any earlier Init, and the level resets to 0 so a
            // missing weaponData leaves nothing stale.
            _weaponGems = new Dictionary<int, EncryptInt>();
            weaponAdvanceLevel = 0;

            //获取当前本地中武器最大的等级， 项目中 17.5.06WEAPON 对应 maxLevel 为13
            maxweaponAdvanceLevel = Singleton<GameConfigManager>.Instance.GetConfigMap<Weapon_info>().Count;

            //获取当前玩家的武器信息
            cs.WeaponDataInfo weaponDataInfo = GlobalVar.Me.weaponData;
            if (weaponDataInfo != null)
            {

                //获取当前武器的等级
                int weaponCount = weaponDataInfo.weapons.Count;
                // Later entries with the same id overwrite earlier ones.
                for (int i = 0; i < weaponCount; i++)
                {
                    cs.WeaponUnitInfo info = weaponDataInfo.weapons[i];
                    _weaponGems[info.id] = info.level;
                }

                //获取玩家真正展示的武器进化等级
                weaponAdvanceLevel = GlobalVar.Me.weaponData.weapon_advance_level;
            }
        }

        /// <summary>
        /// 根据武器等级查询相应武器加成
        /// </summary>
        public int GetGemLv(int id)
        {
            if (!_weaponGems.ContainsKey(id))
            {
                _weaponGems[id] = 0;
            }
            return _weaponGems[id];
        }

        public void SetGemLv(int id, int curLv)
        {
            _weaponGems[id] = curLv;
        }

        /// <summary>
        /// 获取ID的神器加成比例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BigInteger GetWeaponAddRatio(int id)
        {
            // Weapons above the advance level contribute nothing, regardless of their stored
            // level.
            if (IsHave(id) == false)
            {
                return 0;
            }

            float lv = GetGemLv(id);

            //幂函数
            Weapon_info info = Weapon_info.Get(id);

            float p1 = info.P1;
            float p2 = info.P2;
            float p3 = info.P3;

            // Base term is level times P1/10000, e.g. level 20 with P1 5000 gives 10.
            BigInteger ratio = (BigInteger)(lv * (p1 / 10000f));//保证和页面数值吻合，否则会很奇怪地误差两点

            // Scaled by PowHelper.Pow of P3/10000 with the number of whole P2-level steps as
            // exponent; level 25 with P2 10 gives 2 steps, since the int cast truncates the float
            // quotient 2.5.
            ratio *= PowHelper.Pow(p3 / 10000, (int)(lv / p2));

            return ratio;
        }

        /// <summary>
        /// 获取所有神器的总共加成
        /// </summary>
        public BigInteger GetTotalWeaponAddRatio()
        {
            BigInteger total = 0;
            int weaponLevel = GetWeaponAdvanceLevel();

            // Ids 1..advance level all pass IsHave, so the sum covers exactly the owned weapons;
            // with the function closed and a level of 0 the loop never runs and the total is 0.
            for (var i = 1; i <= weaponLevel; i++)
            {
                total += GetWeaponAddRatio(i);
            }

            Debuger.Log("[神器加成]总值为" + GameUtils.Number2Percent(total, 1000));

            return total;
        }

        /// <summary>
        /// 是否拥有该武器
        /// </summary>
        public bool IsHave(int id)
        {
            // Ownership is positional: with advance level 3, ids 1, 2 and 3 are owned.
            return GetWeaponAdvanceLevel() >= id;
        }

        /// <summary>
        /// 召唤扣除的神器原石比例
        /// </summary>
        public Weapon_info GetWeapon()
        {
            // Row for the current advance level; its adv_count is the stone count compared against
            // in AUTO_WeaponBuyAdvanceStone and IsShowAdvanceRedDot.
            int lv = GetWeaponAdvanceLevel();
            Weapon_info info = Weapon_info.Get(lv);
            return info;
        }

        /// <summary>
        /// 获取神器的进化等级
        /// </summary>
        /// <returns></returns>
        public int GetWeaponAdvanceLevel()
        {
            // The clamp is written back to the field, so once the level requirement is met a
            // stored 0 becomes a stored 1; below the requirement the raw value, possibly 0, is
            // returned.
            if (this.IsFunctionOpen())
            {
                weaponAdvanceLevel = Math.Max(1, (int)weaponAdvanceLevel);//默认为1，开启时必定大于0
            }
            return weaponAdvanceLevel;
        }

        /// <summary>
        /// 直接设置神器进化等级，并且改变神器的模型，还有会触发dps的变化
        /// </summary>
        /// <param name="value"></param>
        public void SetWeaponAdvanceLevel(int value)
        {
            // Stores the value without checking it against maxweaponAdvanceLevel, then raises
            // EVT_WEAPON carrying the new level before EVT_DPS, so listeners see the level already
            // updated.
            weaponAdvanceLevel = value;

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_WEAPON, value);  //神器更改派发事件  用来更换神器的模型
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);      //神器更改派发事件
        }

        /// <summary>
        /// 增加神器的进化等级
        /// </summary>
        /// <param name="value"></param>
        public void AddWeaponAdvanceLevel(int value = 1)
        {
            // Builds on the clamped level, so with the function open and a stored 0, one call sets
            // 2.
            SetWeaponAdvanceLevel(GetWeaponAdvanceLevel() + value);
        }

        /// <summary>
        /// 获取神器的祝福值
        /// </summary>
        /// <returns></returns>
        public int GetBlessValue()
        {
            // Unlike weapon levels, the bless value is not cached: it is read from and written to
            // GlobalVar.Me.weaponData directly, which must be non-null.
            return GlobalVar.Me.weaponData.bless_value;
        }

        /// <summary>
        /// 设置神器的祝福值
        /// </summary>
        /// <param name="value"></param>
        public void SetBlessValue(int value)
        {
            GlobalVar.Me.weaponData.bless_value = value;
        }

        /// <summary>
        /// 增加神器的祝福值
        /// </summary>
        /// <param name="add"></param>
        public void AddBlessValue(int add = 1)
        {
            SetBlessValue(GetBlessValue() + add);
        }


        /// <summary>
        /// 自动购买原石并且升级
        /// </summary>
        public void AUTO_WeaponBuyAdvanceStone()
        {
            Weapon_info info = Singleton<WeaponData>.Instance.GetWeapon();
            int adv_count = info.adv_count;
            int stoneCount = Singleton<MoneyData>.Instance.GetWeaponAdvanceStone();
            // Only the shortfall is bought: adv_count 5 with 2 stones owned buys 3, priced at 3
            // times WEAPON_ADV_STONE_PRICE.
            int buyCount = adv_count - stoneCount;

            if (buyCount > 0)
            {
                int useGem = buyCount * GameConst_info.GetIntValue("WEAPON_ADV_STONE_PRICE");

                // The request is sent only when CostMoney reports success; otherwise, or when
                // stones already suffice, nothing happens.
                bool canUseGem = Singleton<MoneyData>.Instance.CostMoney(useGem);

                if (canUseGem)
                {
                    Singleton<PopManager>.Instance.ShowWaiting();
                    C2S_WeaponBuyAdvanceStone(buyCount);
                }
            }
        }

        /// <summary>
        /// 解锁一件神器
        /// </summary>
        public void C2S_WeaponBuyAdvanceStone(int buyCount)
        {
            // Each request carries NetManager's current oseq and time alongside the stone count.
            cs.C2S_WeaponBuyAdvanceStone req = new cs.C2S_WeaponBuyAdvanceStone
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                count = buyCount,
            };
            Singleton<NetManager>.Instance.Send(req);
        }

        /// <summary>
        /// 解锁下一件神器
        /// </summary>
        public void C2S_WeaponAdvanceOne()
        {
            cs.C2S_WeaponAdvanceOne req = new cs.C2S_WeaponAdvanceOne
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,

            };
            Singleton<NetManager>.Instance.Send(req);
        }

        /// <summary>
        /// 检查功能是否开启
        /// </summary>
        public bool IsFunctionOpen()
        {
            // Compares the value StatisticsData.GetMaxLevel returns with WEAPON_OPEN_LEVEL as
            // cached at construction.
            return Singleton<StatisticsData>.Instance.GetMaxLevel() >= WEAPON_OPEN_LEVEL;
        }

        /// <summary>
        /// 消耗神器融合石的次数
        /// 注意：必须先改isTen
        /// </summary>
        public int ChangeFreeCount(int id)
        {
            int controlCount = 0;
            int weaponGemCount = GetGemLv(id);                              //神器碎片最大个数
            int weaponRefinementCount = Singleton<MoneyData>.Instance.GetWeaponRefinement();   //神器转化石剩余数量

            // Example with weapon level 7 and 15 refinement stones: isTen gives min(10, 7, 15) =
            // 7, isAll gives 7, and the default gives 1 even with no stones.
            if (isTen)//10次直接刷新
            {
                controlCount = Math.Min(10, Math.Min(weaponGemCount, weaponRefinementCount));
            }
            else if (isAll)//消耗全部
            {
                controlCount = Math.Min(weaponGemCount, weaponRefinementCount);
            }
            else//1次
            {
                controlCount = 1;
            }
            return controlCount;
        }

        /// <summary>
        /// 在有转化石时，转化武器碎片  这里影响核心的神器转化数值
        /// 只获得是武器碎片，不是转化石，转化石看单独页面
        /// 注意：必须先改isTen
        /// </summary>
        public int ChangeMoneyCount(int id)
        {
            int controlCount = 0;
            int weaponCount = GetGemLv(id);

            if (isTen)//10次直接刷新
            {
                // Same modes without the stone limit: level 12 gives 10 for isTen, 12 for isAll, 1
                // otherwise.
                controlCount = Math.Min(10, weaponCount);
            }
            else if (isAll)//消耗全部
            {
                controlCount = weaponCount;
            }
            else//1次
            {
                controlCount = 1;
            }
            return controlCount;
        }

        /// <summary>
        /// 获得消耗的钻石
        /// </summary>
        public int TransCost(int id)
        {
            // Example: TRANSE_GEM_COST 20 and isTen with level 12 costs 10 * 20 = 200 diamonds; a
            // fractional cost is truncated before multiplying.
            return ChangeMoneyCount(id) * (int)TRANSE_GEM_COST;//消耗钻石的次数
        }

        /// <summary>
        /// 获取当前武器碎片的总数
        /// </summary>
        public int GetStarAllCount()
        {
            int _total_debris_num = 0;
            int weaponsCount = _weaponGems.Count;
            // Keys are copied to a list so values can be read by position; ids inserted with 0 by
            // GetGemLv add nothing to the sum.
            List<int> weaponKeys = new List<int>(_weaponGems.Keys);

            for (int i = 0; i < weaponsCount; i++)
            {
                _total_debris_num = _total_debris_num + _weaponGems[weaponKeys[i]];
            }
            return _total_debris_num;
        }

        #region 红点相关

        public bool HasRedPoint()
        {
            // All three checks run before the FunctionData open gate is applied, so each is
            // evaluated even when the function is closed.
            bool transRedDot = Singleton<WeaponData>.Instance.IsShowTransRedDot();
            bool advanceRedDot = Singleton<WeaponData>.Instance.IsShowAdvanceRedDot();
            bool gemDJRedDot = Singleton<WeaponData>.Instance.IsShowGemDJRedDot();
            bool activeCheckOpen = Singleton<FunctionData>.Instance.IsOpen(FunctionData.Em_Func.Weapon);

            bool hasRedDot = activeCheckOpen && (transRedDot || advanceRedDot || gemDJRedDot);

            return hasRedDot;
        }

        /// <summary>
        /// 检查等级是否够了开启神器界面
        /// </summary>
        /// <returns></returns>
        public bool IsShowWeaponBtn()
        {
            int curLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
            // Uses WEAPON_SHOW_LEVEL read on each call, a threshold separate from the cached
            // WEAPON_OPEN_LEVEL.
            int openLevel = GameConst_info.GetIntValue("WEAPON_SHOW_LEVEL");
            return curLevel >= openLevel;
        }

        /// <summary>
        /// 检查进化红点
        /// </summary>
        public bool IsShowAdvanceRedDot()
        {
            var info = Singleton<WeaponData>.Instance.GetWeapon();
            int stone = Singleton<MoneyData>.Instance.GetWeaponAdvanceStone();
            int total_adv_count = info.adv_count;

            bool canAdv = stone >= total_adv_count;//完成进化最小物品

            int curLevel = Singleton<WeaponData>.Instance.GetWeaponAdvanceLevel();
            bool isMax = curLevel >= Singleton<WeaponData>.Instance.maxweaponAdvanceLevel;

            // True only below the cap with enough stones: level 4 of 13 with adv_count 5 and 6
            // stones shows the dot; at level 13 it never does.
            return !isMax && canAdv;
        }

        /// <summary>
        /// 嗜魂换神器石的红点
        /// </summary>
        public bool IsShowTransRedDot()
        {
            // Constant false, so HasRedPoint depends only on the advance and gem checks.
            return false;
        }

        /// <summary>
        /// 神器碎片兑换红点
        /// </summary>
        public bool IsShowGemDJRedDot()
        {
            int weaponGem = Singleton<MoneyData>.Instance.GetWeaponGem();
            // Any positive weapon-gem currency balance shows the dot.
            bool hasGem = weaponGem > 0;

            return hasGem;
        }

        #endregion

        /// <summary>
        /// 获得神器的加成文字
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string GetDpsAddString(Weapon_info info)
        {
            // P1 is shown divided by 100 as a percent (5000 becomes 50%), P2 as is, and P3 divided
            // by 10000 with up to two decimals, so 15000 prints as 1.5 and 0 as an empty string;
            // the three fill the placeholders of the localized template.
            string P1 = info.P1 / 100 + "%";
            string P2 = info.P2.ToString();
            float num = info.P3 / 10000f;
            string P3 = num.ToString("#.##");
            string content = Singleton<LangData>.Instance.Get("client_lang_info_name_Weapon_PVE_AddRatio",
                                                    P1, P2, P3);
            return content;
        }
    }
}
