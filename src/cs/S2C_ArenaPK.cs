/*
 * A message serialized by protobuf-net as S2C_ArenaPK, with four required varint fields: ret,
 * oseq, win and rank. oseq moves from field 1 in C2S_ArenaPK to field 2 here, while rank keeps
 * field 4.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable, ProtoContract(Name = "S2C_ArenaPK")]
	public class S2C_ArenaPK : IExtensible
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
		/// win is a plain int rather than a bool, and any value is stored and sent as is.
		/// </summary>
		private int _win;
		[ProtoMember(3, IsRequired = true, Name = "win", DataFormat = DataFormat.TwosComplement)]
		public int win
		{
			get { return this._win; }
			set { this._win = value; }
		}
		private int _rank;
		[ProtoMember(4, IsRequired = true, Name = "rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return this._rank; }
			set { this._rank = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
