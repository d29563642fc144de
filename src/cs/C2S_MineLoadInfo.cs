/*
 * A request message serialized by protobuf-net as C2S_MineLoadInfo, carrying oseq and tm as fields
 * 1 and 2 plus page as field 3, all required varints.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable, ProtoContract(Name = "C2S_MineLoadInfo")]
	public class C2S_MineLoadInfo : IExtensible
	{
		private int _oseq;
		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
		public int oseq
		{
			get { return this._oseq; }
			set { this._oseq = value; }
		}
		private int _tm;
		[ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
		public int tm
		{
			get { return this._tm; }
			set { this._tm = value; }
		}
		/// <summary>
		/// No range is checked here; any int, including 0 or a negative value, is accepted and sent
		/// as is.
		/// </summary>
		private int _page;
		[ProtoMember(3, IsRequired = true, Name = "page", DataFormat = DataFormat.TwosComplement)]
		public int page
		{
			get { return this._page; }
			set { this._page = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
