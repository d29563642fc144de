/*
 * Carries only ret and oseq, as required int fields 1 and 2, for S2C_GuildWarGetTeamFightInfo. No
 * team data travels in this class, unlike the team_id in C2S_GuildWarGetTeamFightInfo.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "S2C_GuildWarGetTeamFightInfo")]
	public class S2C_GuildWarGetTeamFightInfo : IExtensible
	{
		private int _ret;
		private int _oseq;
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
