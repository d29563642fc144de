/*
 * Carries oseq, tm and team_id as protobuf fields 1 to 3 for C2S_GuildWarGetTeamFightInfo. The
 * class S2C_GuildWarGetTeamFightInfo carries only ret and oseq.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "C2S_GuildWarGetTeamFightInfo")]
	public class C2S_GuildWarGetTeamFightInfo : IExtensible
	{
		private int _oseq;
		private int _tm;
		private int _team_id;
		private IExtension extensionObject;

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
		/// team_id is an int here, unlike the long team_id of C2S_GuildWarGatherCD, so the value
		/// stored must fit in 32 bits.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "team_id", DataFormat = DataFormat.TwosComplement)]
		public int team_id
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
