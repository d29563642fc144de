/*
 * Carries ret, oseq, my_war_value and my_rank as required int fields 1 to 4 for
 * S2C_GuildWarLoadMyRank.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "S2C_GuildWarLoadMyRank")]
	public class S2C_GuildWarLoadMyRank : IExtensible
	{

		#region fields
		private int _ret;
		private int _oseq;
		private int _my_war_value;
		private int _my_rank;
		private IExtension extensionObject;
		#endregion

		#region properties
		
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
		
		/// <summary>
		/// Here my_war_value is tag 3 and my_rank is tag 4, the reverse of S2C_GuildWarLoadRank.
		/// Code that copies between the two classes must go by property name, not by tag.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "my_war_value", DataFormat = DataFormat.TwosComplement)]
		public int my_war_value
		{
			get
			{
				return this._my_war_value;
			}
			set
			{
				this._my_war_value = value;
			}
		}
		
		/// <summary>
		/// my_rank is a signed int, so a negative rank would take ten bytes on the wire.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = "my_rank", DataFormat = DataFormat.TwosComplement)]
		public int my_rank
		{
			get
			{
				return this._my_rank;
			}
			set
			{
				this._my_rank = value;
			}
		}
		#endregion

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
