/*
 * Handles card dungeon replies for raids, fights, buying life and claiming the daily free life.
 * Every reply first overwrites the player's life and recovery time from the server. Raid and fight
 * replies apply rewards and task progress only when ret is 0, while the two life replies are
 * applied without a result check.
 */
using cs;

namespace Tornevex
{
    public class CardFBHandler : HandlerBase
    {
        public void on_S2C_CardFBRaids(S2C_CardFBRaids data)
        {
            //清体力
            Singleton<MoneyData>.Instance.SetLife(data.life_left);
            GlobalVar.Me.cardFBData.rtime = data.rTime;

            if (data.ret == 0)
            {
                if (data.count > 0) //赢得卡牌，神匣保底卡就是碎片瓯
                {
                    Singleton<CardData>.Instance.AddCardSuiPian(data.card_id, data.count);
                }
                //任务
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.GodTest, 1);
            }
        }

        public void on_S2C_CardFBFight(S2C_CardFBFight data)
        {
            //清体力
            Singleton<MoneyData>.Instance.SetLife(data.life_left);
            GlobalVar.Me.cardFBData.rtime = data.rTime;

            if (data.ret == 0)
            {
                if (data.count > 0) //赢得卡牌，神匣保底卡就是碎片瓯
                {
                    //挑战次数
                    Singleton<CardCopyData>.Instance.CostLeftFightTimes((int)Singleton<CardCopyData>.Instance.curCardId);
                    Singleton<CardCopyData>.Instance.AddCopyDifficulty(data.card_id);
                    //获得卡牌回复
                    Singleton<CardData>.Instance.AddCardSuiPian(data.card_id, data.count);
                }
                //任务
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.GodTest, 1);
            }
        }

        public void on_S2C_CardFBBuyLife(S2C_CardFBBuyLife data)
        {
            Singleton<MoneyData>.Instance.SetLife(data.life);
            GlobalVar.Me.cardFBData.rtime = data.rtime;
            GlobalVar.Me.cardFBData.buyCount++;
        }

        public void on_S2C_CardFBDailyGetLife(S2C_CardFBDailyGetLife data)
        {
            Singleton<MoneyData>.Instance.SetLife(data.life);
            GlobalVar.Me.cardFBData.rtime = data.rtime;
            // The next free claim time is the current server time plus the configured cooldown,
            // e.g. a server time of 1000 plus a cooldown of 3600 gives 4600.
            GlobalVar.Me.cardFBData.cdtime = Singleton<TimeUtils>.Instance.serverTime + GameConst_info.GetIntValue("CARD_FB_LIFE_CLIAM_CD_TIME");
            //任务
            Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.FreeLife, 1);
        }
    }
}
