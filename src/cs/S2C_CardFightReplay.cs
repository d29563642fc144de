/*
 * A message serialized by protobuf-net as S2C_CardFightReplay that wraps a single
 * FightLogDetailInfo. Unlike the other S2C_ types here, it has no ret or oseq.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable, ProtoContract(Name = "S2C_CardFightReplay")]
	public class S2C_CardFightReplay : IExtensible
	{
		/// <summary>
		/// Written as a length-prefixed nested message.
		/// </summary>
		private FightLogDetailInfo _fightLogDetailInfo;
		[ProtoMember(1, IsRequired = true, Name = "fightLogDetailInfo", DataFormat = DataFormat.Default)]
		public FightLogDetailInfo fightLogDetailInfo
		{
			get { return this._fightLogDetailInfo; }
			set { this._fightLogDetailInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
