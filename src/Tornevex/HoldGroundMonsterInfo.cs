/*
 * Describes one monster kind that a wave picks from at random.
 */
using System;

namespace Tornevex
{
	public class HoldGroundMonsterInfo
	{
		public String name;

		public float height;

		public float speed_multiply = 1;

		public GameAttribute attribute;

	}

}
