/*
 * Carries six integers for C2S_GuildWarGatherCD at tags 1 to 6: oseq, tm, team_id, type, money_num
 * and team_index. Every one is marked required, so protobuf-net writes all six even when they are
 * zero. The tag numbers, not the order of the properties, fix where each value sits on the wire.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "C2S_GuildWarGatherCD")]
	public class C2S_GuildWarGatherCD : IExtensible
	{

		#region fields
		private int _oseq;
		private int _tm;
		private long _team_id;
		private int _type;
		private int _money_num;
		private int _team_index;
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
		
		/// <summary>
		/// team_id is a long, so its varint can take up to ten bytes and can hold values beyond the
		/// int range that the other five fields are limited to.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "team_id", DataFormat = DataFormat.TwosComplement)]
		public long team_id
		{
			get
			{
				return this._team_id;
			}
			set
			{
				this._team_id = value;
			}
		}

		[ProtoMember(4, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		
		[ProtoMember(5, IsRequired = true, Name = "money_num", DataFormat = DataFormat.TwosComplement)]
		public int money_num
		{
			get
			{
				return this._money_num;
			}
			set
			{
				this._money_num = value;
			}
		}
		
		[ProtoMember(6, IsRequired = true, Name = "team_index", DataFormat = DataFormat.TwosComplement)]
		public int team_index
		{
			get
			{
				return this._team_index;
			}
			set
			{
				this._team_index = value;
			}
		}
		#endregion

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
