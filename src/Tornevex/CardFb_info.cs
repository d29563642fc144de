/*
 * Holds one row of the card_fb_info list table and finds the row for a card at a given difficulty,
 * falling back to that card's hardest row when no exact match exists.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/card_fb_info", StructType = "list")]
    public class CardFb_info : GameConfigBase
    {
        public int box_id;
        public int card_id_5;
        public int card_id_4;
        public int card_id_3;
        public int card_id_2;
        public int card_id_1;
        public int card_level_5;
        public int card_level_4;
        public int card_level_3;
        public int card_level_2;
        public int card_level_1;
        public int life_cost;
        public int card_id;
        public int difficulty;

        public int chip_id;

        public int max_level;

        public int difficulty_rate;

        /// <summary>
        /// Scans the whole list and returns the first row matching both cardId and difficulty. With
        /// no match, a difficulty of zero or less gives null, and a higher one gives the cardId row
        /// with the largest difficulty (the first such row on ties), or null if cardId has no rows.
        /// Example: card 7 has rows at difficulties 1, 2 and 3, so Get(7, 2) gives the 2 row,
        /// Get(7, 9) gives the 3 row and Get(7, 0) gives null.
        /// </summary>
        public static CardFb_info Get(int cardId, int difficulty)
        {
            CardFb_info maxdifcult = null;
            foreach (CardFb_info item in Singleton<GameConfigManager>.Instance.GetConfigList<CardFb_info>())
            {
                if (item.card_id == cardId && (maxdifcult == null || item.difficulty > maxdifcult.difficulty)) maxdifcult = item;
                if (item.card_id == cardId && difficulty == item.difficulty)
                {
                    return item;
                }
            }
            if (difficulty <= 0)
                return null;
            return maxdifcult;
        }

        public static CardFb_info[] GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigList<CardFb_info>();
        }

        public override bool assemble()
        {
            return true;
        }
    }
}
