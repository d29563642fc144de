/*
 * Holds a player id, which is zero until assigned.
 */
using UnityEngine;
using cs;

namespace Tornevex
{
	public class PlayerServerData 
	{
		public long player_id = 0;
	}
}
