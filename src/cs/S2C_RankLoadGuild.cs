/*
 * A message serialized by protobuf-net as S2C_RankLoadGuild, with required ret, oseq and my_rank
 * as fields 1 to 3. Field 4 is a repeated GuildSimpleInfo list, in place of the PlayerSimpleInfo
 * list of the arena and level types.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs
{
	[Serializable, ProtoContract(Name = "S2C_RankLoadGuild")]
	public class S2C_RankLoadGuild : IExtensible
	{
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return this._ret; }
			set { this._ret = value; }
		}
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
		public int oseq
		{
			get { return this._oseq; }
			set { this._oseq = value; }
		}
		private int _my_rank;
		[ProtoMember(3, IsRequired = true, Name = "my_rank", DataFormat = DataFormat.TwosComplement)]
		public int my_rank
		{
			get { return this._my_rank; }
			set { this._my_rank = value; }
		}
		/// <summary>
		/// The list is readonly and getter-only, so callers fill this instance rather than assign a
		/// new list. Each entry is written as its own length-prefixed field 4.
		/// </summary>
		private readonly List<GuildSimpleInfo> _list = new List<GuildSimpleInfo>();
		[ProtoMember(4, Name = "list", DataFormat = DataFormat.Default)]
		public List<GuildSimpleInfo> list
		{
			get { return this._list; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
