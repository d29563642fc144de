/*
 * Holds required ints ret, oseq and card_id at fields 1 to 3, and a repeated ItemInfo list at
 * field 4. Each element is written as a separate length-delimited entry after tag 0x22.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs{
	[Serializable, ProtoContract(Name = @"S2C_GuildGiveCard")]
	public class S2C_GuildGiveCard : IExtensible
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
		private int _card_id;
		[ProtoMember(3, IsRequired = true, Name = @"card_id", DataFormat = DataFormat.TwosComplement)]
		public int card_id
		{
			get {return _card_id;}
			set {_card_id = value;}
		}
		/// <summary>
		/// Readonly and without a setter, so callers fill it through Add and deserialization
		/// appends to it. When empty, no field 4 bytes are written, and a reader gets an empty
		/// list, not null.
		/// </summary>
		private readonly List<ItemInfo> _items = new List<ItemInfo>();
		[ProtoMember(4, Name = @"items", DataFormat = DataFormat.Default)]
		public List<ItemInfo> items
		{
			get {return _items;}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
