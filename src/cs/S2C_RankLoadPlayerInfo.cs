/*
 * A message serialized by protobuf-net as S2C_RankLoadPlayerInfo, with required ret and oseq and a
 * required nested PlayerDetailInfo as field 3. Field 4 is an optional 64-bit is_arena, the same
 * field 4 as in C2S_RankLoadPlayerInfo.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable, ProtoContract(Name = "S2C_RankLoadPlayerInfo")]
	public class S2C_RankLoadPlayerInfo : IExtensible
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
		/// <summary>
		/// Sent as a length-prefixed nested message; the setter keeps whatever reference is
		/// assigned, null included, without copying it.
		/// </summary>
		private PlayerDetailInfo _player_info;
		[ProtoMember(3, IsRequired = true, Name = "player_info", DataFormat = DataFormat.Default)]
		public PlayerDetailInfo player_info
		{
			get { return this._player_info; }
			set { this._player_info = value; }
		}
		/// <summary>
		/// Left off the wire when it is 0, and read back as 0 when absent.
		/// </summary>
		private long _is_arena;
		[ProtoMember(4, IsRequired = false, Name = "is_arena", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long is_arena
		{
			get { return this._is_arena; }
			set { this._is_arena = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
