/*
 * Message with required ret and oseq (fields 1 and 2) plus two repeated fields: can_reward_ids, a
 * list of ints at field 3, and rewards, a list of ItemInfo at field 4.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs{
	[Serializable, ProtoContract(Name = @"S2C_GuildWarGetDayReward")]
	public class S2C_GuildWarGetDayReward : IExtensible
	{
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get {return _ret;}
			set {_ret = value;}
		}
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
		public int oseq
		{
			get {return _oseq;}
			set {_oseq = value;}
		}
		/// <summary>
		/// Not marked packed, so each id goes out as its own tag and varint. Ids 1 and 2 encode as
		/// 18 01 18 02, and decoding appends them in that order.
		/// </summary>
		private readonly List<int> _can_reward_ids = new List<int>();
		[ProtoMember(3, Name = @"can_reward_ids", DataFormat = DataFormat.TwosComplement)]
		public List<int> can_reward_ids
		{
			get {return _can_reward_ids;}
		}
		/// <summary>
		/// Like can_reward_ids, this list is created empty and never replaced. Each ItemInfo is a
		/// length-delimited entry after tag 0x22, and an empty list adds no bytes.
		/// </summary>
		private readonly List<ItemInfo> _rewards = new List<ItemInfo>();
		[ProtoMember(4, Name = @"rewards", DataFormat = DataFormat.Default)]
		public List<ItemInfo> rewards
		{
			get {return _rewards;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
