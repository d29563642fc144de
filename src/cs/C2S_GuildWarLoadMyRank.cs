/*
 * Carries only oseq and tm, as required int fields 1 and 2, for C2S_GuildWarLoadMyRank.
 * C2S_GuildWarLoadRank has the identical layout, so the bytes alone do not say which of the two
 * was meant.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "C2S_GuildWarLoadMyRank")]
	public class C2S_GuildWarLoadMyRank : IExtensible
	{

		#region fields
		private int _oseq;
		private int _tm;
		private IExtension extensionObject;
		#endregion

		#region properties
		
		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
		public int oseq
		{
			get
			{
				return this._oseq;
			}
			set
			{
				this._oseq = value;
			}
		}
		
		[ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
		public int tm
		{
			get
			{
				return this._tm;
			}
			set
			{
				this._tm = value;
			}
		}
		#endregion

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
