/*
 * Carries only ret and oseq, as required int fields 1 and 2, for S2C_GuildWarGo, the same wire
 * layout as S2C_GuildWarGetTeamFightInfo.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "S2C_GuildWarGo")]
	public class S2C_GuildWarGo : IExtensible
	{
		#region fields
		private int _ret;
		private int _oseq;
		private IExtension extensionObject;
		#endregion

		#region properties
		
		/// <summary>
		/// ret is always written, so a ret of 0 still costs two bytes: tag 0x08 and value 0x00.
		/// </summary>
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
		#endregion

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
