/*
 * Carries ret, oseq, team_id, index and an optional GuildWarTeamSimpleInfo at tags 1 to 5 for
 * S2C_GuildWarGroupChange. The first four are always written, and teamSimpleInfo is the only
 * member that may be left out of the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "S2C_GuildWarGroupChange")]
	public class S2C_GuildWarGroupChange : IExtensible
	{
		private int _ret;
		private int _oseq;
		private long _team_id;
		private int _index;
		private GuildWarTeamSimpleInfo _teamSimpleInfo;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get
			{
				return this._ret;
			}
			set
			{
				this._ret = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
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

		[ProtoMember(4, IsRequired = true, Name = "index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		/// <summary>
		/// IsRequired false together with DefaultValue(null), from System.ComponentModel, means a
		/// null teamSimpleInfo is omitted and reads back as null. Callers must check it before use.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "teamSimpleInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public GuildWarTeamSimpleInfo teamSimpleInfo
		{
			get
			{
				return this._teamSimpleInfo;
			}
			set
			{
				this._teamSimpleInfo = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
