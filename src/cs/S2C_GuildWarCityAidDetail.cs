/*
 * Carries ret, oseq, a GuildWarCitySimpleInfo and two lists of GuildWarTeamInfo for
 * S2C_GuildWarCityAidDetail. The list properties have no setter, so protobuf-net fills
 * attack_teams and defend_teams by adding to the lists the object already owns.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "S2C_GuildWarCityAidDetail")]
	public class S2C_GuildWarCityAidDetail : IExtensible
	{

		#region fields
		private int _ret;
		private int _oseq;
		private GuildWarCitySimpleInfo _city_info;
		/// <summary>
		/// The lists are created with the object and never replaced, so they are never null. An
		/// empty list writes nothing, and each team in a list becomes its own tag 4 or tag 5 entry.
		/// </summary>
		private readonly List<GuildWarTeamInfo> _attack_teams = new List<GuildWarTeamInfo>();
		private readonly List<GuildWarTeamInfo> _defend_teams = new List<GuildWarTeamInfo>();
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
		
		[ProtoMember(3, IsRequired = true, Name = "city_info", DataFormat = DataFormat.Default)]
		public GuildWarCitySimpleInfo city_info
		{
			get
			{
				return this._city_info;
			}
			set
			{
				this._city_info = value;
			}
		}
		
		[ProtoMember(4, Name = "attack_teams", DataFormat = DataFormat.Default)]
		public List<GuildWarTeamInfo> attack_teams => this._attack_teams;

		/// <summary>
		/// Deserializing into an instance that already holds teams appends to them rather than
		/// replacing them.
		/// </summary>
		[ProtoMember(5, Name = "defend_teams", DataFormat = DataFormat.Default)]
		public List<GuildWarTeamInfo> defend_teams => this._defend_teams;

		#endregion

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}
