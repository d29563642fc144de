/*
 * Serializable record with channel, player, account and server identifiers, an index, a product
 * name and an integer time.
 */
using System;

namespace Tornevex
{
	[Serializable]
	public class HttpProductData
	{
		public string channelType;

		public long playerId;

		public string unid;

		public long accountId;

		public int serverId;

		public int index;

		public string productName;

		public int time;
	}
}
