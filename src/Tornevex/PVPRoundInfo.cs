/*
 * Holds the result of one round: which side acted, its animation, damage, crit and miss flags,
 * cards for each side, heals and remaining HP. Each card list is created on its first add.
 */
using System.Collections;
using UnityEngine;

namespace Tornevex
{
    public class PVPRoundInfo
    {        
        public bool attacker_round;
        public MODEL_ANIMATION animation;
        public long hurt;
        public bool is_crit;
        public bool is_miss;
		public ArrayList cards;
		public ArrayList defencer_cards;
		public long recover_hp;
		public long defencer_recover_hp;

		public long left_hp;
		public long defencer_left_hp;

		public void AddCard(Card_info card)
		{
			if (cards == null)
				cards = new ArrayList();
			cards.Add(card);
		}
		public void AddDefenceCard(Card_info card)
		{
			if (defencer_cards == null)
				defencer_cards = new ArrayList();
			defencer_cards.Add(card);
		}
		/// <summary>
		/// Clears the card lists, heals and hurt but leaves attacker_round, animation, the flags
		/// and left HP unchanged. Next does only this.
		/// </summary>
		public void Reset()
		{
			if (cards != null)
				cards.Clear();
			if (defencer_cards != null)
				defencer_cards.Clear();
			recover_hp = 0;
			defencer_recover_hp = 0;
			hurt = 0;
		}
		public void Next()
        {
			Reset();
		}
    }
}
