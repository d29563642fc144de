/*
 * A message serialized by protobuf-net as S2C_FamiliarSwitch, carrying only required ret and oseq
 * at fields 1 and 2. Its layout is the same as S2C_FamiliarGet, so the bytes alone don't tell the
 * two apart.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable, ProtoContract(Name = "S2C_FamiliarSwitch")]
	public class S2C_FamiliarSwitch : IExtensible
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
