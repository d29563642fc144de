/*
 * Wraps the shop config and the player's shop and charge state on GlobalVar.Me. That state covers
 * the gold-purchase and task-refresh counters, the first-pay flag, total charge and per-tier
 * charge counts, and it also drives the charge-level lookups. The setters change GlobalVar.Me
 * directly and send nothing. The time helpers turn buff seconds into display text.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tornevex
{
public class ShopData : Singleton<ShopData>
{
    Dictionary<object, Shop_info> cDatas;
    public bool isFullScreen;
    public ShopData()
    {
        // The config map is loaded once, when the singleton is built.
        cDatas = GameConfigManager.Instance.GetConfigMap<Shop_info>();

    }
     
    public Dictionary<object, Shop_info> GetAllShopConfigs()
    {
        return cDatas;
    }
      
    public int GetBuyGoldTimes()
    {
        return GlobalVar.Me.shopData.goldCount;
    }

    public void AddBuyGoldTimes()
    {
        GlobalVar.Me.shopData.goldCount++;
    }
       
    public void SetFirstPayCanGet()
    {
        // The flag only moves from 0 to 1, so a claimed state of 2 is never reset here.
        if (GlobalVar.Me.shopData.firstPay == 0)
        {
            GlobalVar.Me.shopData.firstPay = 1;
        }
    }
    //1 可领取 2 已领取
    public void SetFirstPayState(int state)
    {
        GlobalVar.Me.shopData.firstPay = state;
    }
     
    public int GetRefreshTaskCount()
    {
        return GlobalVar.Me.shopData.moneyRefreshTask;
    }

    public void AddRefreshTaskCount()
    {
        GlobalVar.Me.shopData.moneyRefreshTask++;
    }

    /// <summary>
    /// 是否达到累计充值最大等级。
    /// </summary>
    /// <returns></returns>
    public bool CompleteAllChargeTarget()
    {
        int curCharge = GlobalVar.Me.totalCharge;
        // The config count is treated as the id of the highest level, assuming ids run from 1 to
        // Count.
        int maxLevel = Singleton<ChargeLevelData>.Instance.GetAllChargeLevelConfigs().Count;
        ChargeLevel_info totalLevelInfo = ChargeLevel_info.Get(maxLevel);

        return (curCharge >= totalLevelInfo.value);
    }

    public ChargeLevel_info GetCurChargeLevelInfo()
    {
        int curCharge = GlobalVar.Me.totalCharge;
        int maxLevel = Singleton<ChargeLevelData>.Instance.GetAllChargeLevelConfigs().Count;

        int retLevel = maxLevel;
        // Returns the first level whose value is above current charge, that is the next target.
        // With values 10, 50 and 100, a charge of 60 gives level 3, and a charge of 150 also gives
        // level 3, the maximum.
        for (int i = 1; i <= maxLevel; ++i)
        {
            ChargeLevel_info chargeLevelInfo = ChargeLevel_info.Get(i);
            if (curCharge < chargeLevelInfo.value)
            {
                retLevel = i;
                break;
            }
        }

        return ChargeLevel_info.Get(retLevel);
    }

    public BigInteger CalGoldCount(int time)
    {
        BigInteger count = PubDesign.GetCurLevelOffLineGold(time);
        // When offline gold is zero, the SHOP_BUY_GOLD_MIN_COUNT value is used; int.Parse throws
        // if that value is not an integer string.
        count = (BigInteger)0 == count ? (BigInteger)int.Parse(GameConst_info.GetString("SHOP_BUY_GOLD_MIN_COUNT", null)) : count;
        return count;
    }
    
    #region 充值

    /// <summary>
    /// 充值数额
    /// </summary>
    /// <param name="add"></param>
    public void AddTotalCharge(int add)
    {
        GlobalVar.Me.totalCharge += add;
    }

    /// <summary>
    /// 充值数额
    /// </summary>
    /// <param name="value"></param>
    public void SetTotalCharge(int value)
    {
        GlobalVar.Me.totalCharge = value;
    }

    public void AddChargeTimesByIndex(int index)
    {
        bool hasChargeInfo = false;
        // Every entry matching the index is incremented, and if none exists a new entry starts at
        // count 1.
        foreach( cs.ChargeUnitInfo info in GlobalVar.Me.shopData.chargeInfos)
        {
            if (info.id == index)
            {
                hasChargeInfo = true;
                info.count += 1;
            }
        }
        if (!hasChargeInfo)
        {
            GlobalVar.Me.shopData.chargeInfos.Add(new cs.ChargeUnitInfo{ id = index, count = 1});
        }
    }

    public bool IsFirstPay(int index)
    {
        // Returns true when the tier is absent or its count is 0.
        foreach (cs.ChargeUnitInfo info in GlobalVar.Me.shopData.chargeInfos)
        {
            if (info.id == index)
            {
                if( info.count  > 0 )
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        //没找到充值档次
        return true;
    }

    #endregion

    /// <summary>
    /// 获取翻牌的剩余时间
    /// </summary>
    /// <returns></returns>
    public string GetCardLeftTimeStr()
    {
        int bTime = Singleton<BuffData>.Instance.GetCardBuffLeftTime();
        return GetLeftTimeStr(bTime);
    }

    /// <summary>
    /// 获取魂源宝箱的剩余时间
    /// </summary>
    /// <returns></returns>
    public string GetStoneLeftTimeStr()
    {
        int bTime = Singleton<BuffData>.Instance.GetStoneBuffLeftTime();
        return GetLeftTimeStr(bTime);
    }

    public string GetNormalCardLeftTimeStr()
    {
        int bTime = Singleton<BuffData>.Instance.GetNormalCardLeftTime();
        return GetLeftTimeStr(bTime);
    }

    public string GetSuperCardLeftTimeStr()
    {
        int bTime = Singleton<BuffData>.Instance.GetSuperCardLeftTime();
        return GetLeftTimeStr(bTime);
    }

    public string GetLeftTimeStr(int time)
    {
        // Under one day the seconds are shown as H:M:S. From one day on, only whole days plus the
        // localized day word are shown, so 200000 gives "2". Zero or negative input gives "0".
        if (time > 0 && time < 86400)
        {
            return GameUtils.Sec2HMS(time);
        }
        else if (time >= 86400)
        {
            return time / 86400 + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Day");
        }

        return "0";
    }
}
}
