/*
 * A message serialized by protobuf-net as S2C_MineLoadMyInfo, with six required 32-bit varint
 * fields. ret and oseq are fields 1 and 2, then myMineId, beryl, end_time and protect_time are
 * fields 3 to 6.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable, ProtoContract(Name = "S2C_MineLoadMyInfo")]
	public class S2C_MineLoadMyInfo : IExtensible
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
		/// Required, so a value of 0 is still written to the wire rather than omitted.
		/// </summary>
		private int _myMineId;
		[ProtoMember(3, IsRequired = true, Name = "myMineId", DataFormat = DataFormat.TwosComplement)]
		public int myMineId
		{
			get { return this._myMineId; }
			set { this._myMineId = value; }
		}
		private int _beryl;
		[ProtoMember(4, IsRequired = true, Name = "beryl", DataFormat = DataFormat.TwosComplement)]
		public int beryl
		{
			get { return this._beryl; }
			set { this._beryl = value; }
		}
		/// <summary>
		/// end_time and protect_time are plain ints with no unit or conversion in this type; values
		/// are stored and sent exactly as set.
		/// </summary>
		private int _end_time;
		[ProtoMember(5, IsRequired = true, Name = "end_time", DataFormat = DataFormat.TwosComplement)]
		public int end_time
		{
			get { return this._end_time; }
			set { this._end_time = value; }
		}
		private int _protect_time;
		[ProtoMember(6, IsRequired = true, Name = "protect_time", DataFormat = DataFormat.TwosComplement)]
		public int protect_time
		{
			get { return this._protect_time; }
			set { this._protect_time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
