/*
 * Tracks timed buffs by storing an end time for each buff type in the player's global data and
 * comparing it with the server clock. GetBuffEndTime and SetBuffEndTime map six enum values onto
 * fields of GlobalVar.Me.buffData or GlobalVar.Me.moneyCardData. Any other value reads as 0 and
 * writes nothing. Remaining time is the end time minus TimeUtils.serverTime, and the bonus getters
 * return a fixed ratio only while that difference is positive. Purchases go through
 * AddBuffEndTime, and every write dispatches EVT_BUFF and EVT_DPS so listeners can refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex {
    public class BuffData : Singleton<BuffData> {
        /// <summary>
        /// The same six types have icons in BuffIcon and stored end times in GetBuffEndTime.
        /// </summary>
        public static List<EM_AllBuffType> mainUIBuffs = new List<EM_AllBuffType>() {
            EM_AllBuffType.buff_card,
            EM_AllBuffType.card_super,
            EM_AllBuffType.card_normal,
            EM_AllBuffType.buff_stone,
            EM_AllBuffType.buff_inspire,
            EM_AllBuffType.buff_gold
        };

        public BuffData() :base() {
        }

        /// <summary>
        /// Any type outside the six cases yields an empty string, so callers should check before
        /// loading a resource.
        /// </summary>
        public string BuffIcon(EM_AllBuffType buffType) {
            switch(buffType) {
                case EM_AllBuffType.buff_inspire:
                    return "UGUI/UI/ico/ico_buff_attack";
                case EM_AllBuffType.buff_stone:
                    return "UGUI/UI/ico/ico_buff_stone";
                case EM_AllBuffType.buff_gold:
                    return "UGUI/UI/ico/ico_buff_gold";
                case EM_AllBuffType.buff_card:
                    return "UGUI/UI/ico/ico_buff_card";
                case EM_AllBuffType.card_normal:
                    return "UGUI/UI/ico/icon_zhizun";
                case EM_AllBuffType.card_super:
                    return "UGUI/UI/ico/icon_baiyin";
            }
            return string.Empty;
        }

        public double GetGoldAddtion() {
            double addition = 0;
            // A gold buff with any time left gives a flat 0.5; an expired or never-set buff gives
            // 0, never a negative value.
            if (GetBuffLeftTime((int)EM_AllBuffType.buff_gold) > 0) {
                addition = 0.5;
            }
             return addition;
        }

        public double GetDpsAddRatio() {
            double addition = 0;
            if (GetBuffLeftTime((int)EM_AllBuffType.buff_inspire) > 0) {
                addition = 0.5;
            }
             return addition;
        }

        /// <summary>
        /// Reads the same inspire timer as GetDpsAddRatio, so the two bonuses start and end
        /// together.
        /// </summary>
        public double GetBBATKAddtion() {
            double addition = 0;
            if (GetBuffLeftTime((int)EM_AllBuffType.buff_inspire) > 0) {
                addition = 0.5;
            }
             return addition;
        }

        /// <summary>
        /// The buff_card timer drives both this and GetGoldAddRatioMonthCard, each giving 0.25
        /// while active.
        /// </summary>
        public double GetDpsAddRatioMonthCard() {
            double addition = 0;
            if (GetBuffLeftTime((int)EM_AllBuffType.buff_card) > 0) {
                addition = 0.25;
            }
             return addition;
        }

        public double GetGoldAddRatioMonthCard() {
            double addition = 0;
            if (GetBuffLeftTime((int)EM_AllBuffType.buff_card) > 0) {
                addition = 0.25;
            }
             return addition;
        }

        public int GetCardBuffLeftTime() {
            int leftTime = GetBuffLeftTime((int)EM_AllBuffType.buff_card);
            // The raw difference goes negative once a buff expires, so it is clamped: an end time
            // of 1000 with server time 1200 gives -200, which is returned as 0.
            return Math.Max(0, leftTime);
        }

        public int GetStoneBuffLeftTime() {
            int leftTime = GetBuffLeftTime((int)EM_AllBuffType.buff_stone);
            return Math.Max(0, leftTime);
        }
        
        public int GetNormalCardLeftTime() {
            int leftTime = GetBuffLeftTime((int)EM_AllBuffType.card_normal);
            return Math.Max(0, leftTime);
        }
        
        public int GetSuperCardLeftTime() {
            int leftTime = GetBuffLeftTime((int)EM_AllBuffType.card_super);
            return Math.Max(0, leftTime);
        }

       public void SetCardBuffLeftTime() {
           // Adds 2592000, thirty times the 86400 the stone buff gets. Despite the name, time
           // stacks through AddBuffEndTime rather than being overwritten.
           int addTime = 2592000;
           AddBuffEndTime((int)EM_AllBuffType.buff_card, addTime);
        }
        
        public void SetStoneBuffLeftTime() {
            int addTime = 86400;
            AddBuffEndTime((int)EM_AllBuffType.buff_stone, addTime);
        }
        
        public void SetNormalCardLeftTime() {
            int addTime = 2592000;
            AddBuffEndTime((int)EM_AllBuffType.card_normal, addTime);
        }
        
        public void SetSuperCardLeftTime() {
            int addTime = 2592000;
            AddBuffEndTime((int)EM_AllBuffType.card_super, addTime);
        }

        public int GetBuffLeftTime(int buffType) {
            // Not clamped, so callers test > 0 for active. An unknown type reads as end time 0 and
            // counts as expired for any positive server time.
            int leftTime = GetBuffEndTime(buffType) - Singleton<TimeUtils>.Instance.serverTime;
            return leftTime;
        }

        public int GetBuffEndTime(int buffType) {
            int endTime = 0;
            // Card buffs keep their end time in buffData, while the two money cards keep theirs
            // under moneyCardData; these cases must stay matched with SetBuffEndTime.
            switch(buffType) {
                case (int)EM_AllBuffType.buff_inspire:
                    endTime = GlobalVar.Me.buffData.inspire;
                    break;
                case (int)EM_AllBuffType.buff_stone:
                    endTime = GlobalVar.Me.buffData.stone;
                    break;
                case (int)EM_AllBuffType.buff_gold:
                    endTime = GlobalVar.Me.buffData.gold;
                    break;
                case (int)EM_AllBuffType.buff_card:
                    endTime = GlobalVar.Me.buffData.card;
                    break;
                case (int)EM_AllBuffType.card_super:
                    endTime = GlobalVar.Me.moneyCardData.super.endTime;
                    break;
                case (int)EM_AllBuffType.card_normal:
                    endTime = GlobalVar.Me.moneyCardData.normal.endTime;
                    break;
            }
            return endTime;
        }

        public void SetBuffEndTime(int buffType, int value) {
            switch(buffType) {
                case (int)EM_AllBuffType.buff_inspire:
                    GlobalVar.Me.buffData.inspire = value;
                    break;
                case (int)EM_AllBuffType.buff_stone:
                    GlobalVar.Me.buffData.stone = value;
                    break;
                case (int)EM_AllBuffType.buff_gold:
                    GlobalVar.Me.buffData.gold = value;
                    break;
                case (int)EM_AllBuffType.buff_card:
                    GlobalVar.Me.buffData.card = value;
                    break;
                case (int)EM_AllBuffType.card_super:
                    GlobalVar.Me.moneyCardData.super.endTime = value;
                    break;
                case (int)EM_AllBuffType.card_normal:
                    GlobalVar.Me.moneyCardData.normal.endTime = value;
                    break;
            }
            // Both events fire on every call, including for a type with no matching case.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_BUFF, (System.Object)buffType);
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
        }

        public void AddBuffEndTime(int buffType, int value) {
            int serverTime = Singleton<TimeUtils>.Instance.serverTime;
            int endTime = GetBuffEndTime(buffType);
            // An expired buff restarts from now, while an active one stacks. With server time 1000
            // and 86400 added, an end time of 500 becomes 87400 and an end time of 2000 becomes
            // 88400.
            endTime = Mathf.Max(serverTime, endTime);
            SetBuffEndTime(buffType, endTime + value);
        }
    }
}
