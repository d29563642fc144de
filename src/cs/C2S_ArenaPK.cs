/*
 * A request message that protobuf-net serializes under the contract name C2S_ArenaPK, with four
 * required fields numbered 1 to 4: oseq, tm, player_id and rank.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable, ProtoContract(Name = "C2S_ArenaPK")]
	public class C2S_ArenaPK : IExtensible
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
		/// The only 64-bit field in this type; with TwosComplement a negative value is written as a
		/// ten-byte varint.
		/// </summary>
		private long _player_id;
		[ProtoMember(3, IsRequired = true, Name = "player_id", DataFormat = DataFormat.TwosComplement)]
		public long player_id
		{
			get { return this._player_id; }
			set { this._player_id = value; }
		}
		private int _rank;
		[ProtoMember(4, IsRequired = true, Name = "rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return this._rank; }
			set { this._rank = value; }
		}
		/// <summary>
		/// Holds unknown fields read from the wire so they are written back out on reserialization;
		/// it is created only when asked for with createIfMissing.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
	}
}
