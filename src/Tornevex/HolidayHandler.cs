/*
 * Handles the server's holiday and festivity messages. It keeps the player's holiday list in
 * GlobalVar.Me.holidayData.holidays, which is replaced by a full load or updated one entry at a
 * time by a start push. Per-event state (hdata) is reached through HolidayData.GetHolidayUnitInfo,
 * and most pushes that change it then dispatch EVT_HOLIDAY_REDDOT with the holiday type. Reward
 * replies pass the granted items to ItemUtils.
 */
using System.Collections.Generic;
namespace Tornevex
{
    public class HolidayHandler : HandlerBase
    {
        public void on_S2C_HolidayPushStart(cs.S2C_HolidayPushStart data)
        {
            // Any entry that already has the pushed type and cfgid is removed, so the pushed info
            // takes its place instead of sitting beside it.
            for (int i = 0; i < GlobalVar.Me.holidayData.holidays.Count; i++)
            {
                var item = GlobalVar.Me.holidayData.holidays[i];
                if (item.em_holidayType == data.holidayInfo.em_holidayType && item.cfgid == data.holidayInfo.cfgid)
                {
                    GlobalVar.Me.holidayData.holidays.Remove(item);
                }
            }
            // The Add runs whether or not a match was found, so a holiday not yet in the list is
            // appended as new.
            GlobalVar.Me.holidayData.holidays.Add(data.holidayInfo);
        }

        public void on_S2C_HolidayPushMoneyWheelMoney(cs.S2C_HolidayPushMoneyWheelMoney data)
        {
            // If no unit info comes back for this type, the push is ignored and no red-dot event
            // fires.
            var info = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.MONEY_WHEEL);

            if (info != null)
            {
                // Only the money field is overwritten and the rest of hdata is kept, unlike the
                // HData pushes below, which replace the whole hdata object.
                info.hdata.money = data.money;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, cs.EM_HolidayType.MONEY_WHEEL);
            }
        }

        public void on_S2C_HolidayPushMoneyChargeMoney(cs.S2C_HolidayPushMoneyChargeMoney data)
        {
            var info = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.MONEY_CHARGE_REWARD);

            if (info != null)
            {
                info.hdata.money = data.money;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, cs.EM_HolidayType.MONEY_CHARGE_REWARD);
            }
        }

        public void on_S2C_HolidayPushMoneyConsumeMoney(cs.S2C_HolidayPushMoneyConsumeMoney data)
        {
            var info = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.MONEY_CONSUME_REWARD);

            if (info != null)
            {
                // This second lookup reaches the same unit as info.
                Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.MONEY_CONSUME_REWARD).hdata.money = data.money;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, cs.EM_HolidayType.MONEY_CONSUME_REWARD);
            }
        }

        public void on_S2C_HolidayPushMoneyChargeDailyHData(cs.S2C_HolidayPushMoneyChargeDailyHData data)
        {
            var info = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.DAILY_CHARGE);

            if (info != null)
            {
                // The whole hdata is swapped for the pushed one, so fields the server leaves out
                // are not kept.
                info.hdata = data.hdataInfo;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, cs.EM_HolidayType.DAILY_CHARGE);
            }
        }

        public void on_S2C_HolidayPushMoneyMonthLeapHData(cs.S2C_HolidayPushMoneyMonthLeapHData data)
        {
            Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.MONTH_LEAP).hdata = data.hdataInfo;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, cs.EM_HolidayType.MONTH_LEAP);
        }

        public void on_S2C_HolidayPushRedBagHData(cs.S2C_HolidayPushRedBagHData data)
        {
            var info = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.RED_BAG);

            if (info != null)
            {
                info.hdata = data.hdataInfo;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, cs.EM_HolidayType.RED_BAG);
            }
        }

        public void on_S2C_HolidayLoadAllData(cs.S2C_HolidayLoadAllData data)
        {
            // Clearing first makes this a full replacement: holidays missing from the message
            // disappear from the list.
            GlobalVar.Me.holidayData.holidays.Clear();

            foreach (var item in data.holidayInfos)
            {
                GlobalVar.Me.holidayData.holidays.Add(item);
            }
        }

        public void on_S2C_HolidayLoadHData(cs.S2C_HolidayLoadHData data)
        {
            // hdata is only written when a holiday of this type is already in the list, so this
            // message takes effect only after LoadAllData or a start push for that type. The raw
            // type is cast to EM_HolidayType for the lookup. Each matching entry repeats the same
            // write.
            for (int i = 0; i < GlobalVar.Me.holidayData.holidays.Count; i++)
            {
                if (GlobalVar.Me.holidayData.holidays[i].em_holidayType == data.em_holidayType)
                {
                    Singleton<HolidayData>.Instance.GetHolidayUnitInfo((cs.EM_HolidayType)data.em_holidayType).hdata = data.hdata;
                }
            }
        }

        public void on_S2C_HolidayLuckyWheel(cs.S2C_HolidayLuckyWheel data)
        {
            // This handler and the reward handlers below it make no other state change: they only
            // pass the server-granted items to AppendItemInfos.
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayMoneyWheel(cs.S2C_HolidayMoneyWheel data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayMoneyChargeReward(cs.S2C_HolidayMoneyChargeReward data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayMoneyConsumeReward(cs.S2C_HolidayMoneyConsumeReward data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidaySlots(cs.S2C_HolidaySlots data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayDiscountSaleBuy(cs.S2C_HolidayDiscountSaleBuy data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayDefendTimes(cs.S2C_HolidayDefendTimes data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayArenaTimes(cs.S2C_HolidayArenaTimes data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayAltarRobTimes(cs.S2C_HolidayAltarRobTimes data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayJRBuy(cs.S2C_HolidayJRBuy data)
        {
            // The message body is not read. The amount added comes from the config constant
            // HOLIDAY_JREXCHANGE_MONEY_BUY, so every purchase adds that same fixed value.
            int value = GameConst_info.GetIntValue("HOLIDAY_JREXCHANGE_MONEY_BUY");
            Singleton<HolidayData>.Instance.AddJrExchangeMoney(value);
        }

        public void on_S2C_HolidayJRExchange(cs.S2C_HolidayJRExchange data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayJRSign(cs.S2C_HolidayJRSign data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayMonthLeap(cs.S2C_HolidayMonthLeap data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_HolidayDailyCharge(cs.S2C_HolidayDailyCharge data)
        {
            ItemUtils.AppendItemInfos(data.items);
        }

        public void on_S2C_FestivityPushToday(cs.S2C_FestivityPushToday data)
        {
            // Marks the festivity id as claimable and fires the open-server red-dot event with no
            // payload.
            Singleton<FestivityData>.Instance.SetFstvCanGet(data.id);
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_OPENSERVER_REDDOT, null);
        }

        public void on_S2C_HolidayRedBag(cs.S2C_HolidayRedBag data)
        {
            // The RED_BAG hdata is edited in place. Each message lowers value by one and raises
            // getRewards[0] by one. getRewards[1] grows by the num of every item with type 1 and
            // id 90001; for example, such an item with num 50 adds 50.
            cs.HDataInfo hDataInfo = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(cs.EM_HolidayType.RED_BAG).hdata;
            hDataInfo.value--;
            hDataInfo.getRewards[0]++;
            
            foreach (var item in data.items)
            {
                ItemUtils.AppendItemInfo(item);

                if (item.type == 1 && item.id == 90001)
                {
                    hDataInfo.getRewards[1] += (int)item.num;
                }
            }
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_HOLIDAY_REDDOT, cs.EM_HolidayType.RED_BAG);
        }

        public void on_S2C_FestivityGetReward(cs.S2C_FestivityGetReward data)
        {
            // Only a ret of 0 changes state. The reward item comes from the local Festivity_info
            // config for data.id, not from the message, and the id is marked as got after the item
            // is appended.
            if (data.ret == 0)
            {
                Festivity_info cfg = Festivity_info.Get(data.id);
                cs.ItemInfo item = ItemUtils.GetItemInfo(cfg.item_info);

                ItemUtils.AppendItemInfo(item);
                Singleton<FestivityData>.Instance.SetFstvGot(data.id);
            }
        }

        public void on_S2C_UseCode(cs.S2C_UseCode data)
        {
            if (data.ret == 0)
            {
                ItemUtils.AppendItemInfos(data.items);
            }
        }

        public void on_S2C_HolidayPushShareData(cs.S2C_HolidayPushShareData data)
        {
            // The current share count goes to HolidayData and the total share count goes to
            // PlayerData, and then EVT_DPS is fired with no payload.
            Singleton<HolidayData>.Instance.SetShareTimes(data.cur_share_times);
            Singleton<PlayerData>.Instance.SetShareTimes(data.total_share_times);
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
        }
    }
}
