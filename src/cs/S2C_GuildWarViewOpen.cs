/*
 * Combines scalar, list and nested-message fields: the required ints ret, oseq, shadow_call_num,
 * daily_war_value and total_war_value, repeated city and team lists, and the required embedded
 * messages productionInfo and my_tokenInfo. Field number 6 is not declared, so any data read under
 * that number is kept in the extension object rather than mapped to a property.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace cs{
	[Serializable, ProtoContract(Name = @"S2C_GuildWarViewOpen")]
	public class S2C_GuildWarViewOpen : IExtensible
	{
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get {return _ret;}
			set {_ret = value;}
		}
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
		public int oseq
		{
			get {return _oseq;}
			set {_oseq = value;}
		}
		private int _shadow_call_num;
		[ProtoMember(3, IsRequired = true, Name = @"shadow_call_num", DataFormat = DataFormat.TwosComplement)]
		public int shadow_call_num
		{
			get {return _shadow_call_num;}
			set {_shadow_call_num = value;}
		}
		/// <summary>
		/// normal_citys and main_citys are separate lists at fields 4 and 5, with each element
		/// written as a length-delimited entry. Both are created empty, have no setter, and receive
		/// appended elements when decoded.
		/// </summary>
		private readonly List<GuildWarCitySimpleInfo> _normal_citys = new List<GuildWarCitySimpleInfo>();
		[ProtoMember(4, Name = @"normal_citys", DataFormat = DataFormat.Default)]
		public List<GuildWarCitySimpleInfo> normal_citys
		{
			get {return _normal_citys;}
		}
		private readonly List<GuildWarMainCitySimpleInfo> _main_citys = new List<GuildWarMainCitySimpleInfo>();
		[ProtoMember(5, Name = @"main_citys", DataFormat = DataFormat.Default)]
		public List<GuildWarMainCitySimpleInfo> main_citys
		{
			get {return _main_citys;}
		}
		private int _daily_war_value;
		[ProtoMember(7, IsRequired = true, Name = @"daily_war_value", DataFormat = DataFormat.TwosComplement)]
		public int daily_war_value
		{
			get {return _daily_war_value;}
			set {_daily_war_value = value;}
		}
		private int _total_war_value;
		[ProtoMember(8, IsRequired = true, Name = @"total_war_value", DataFormat = DataFormat.TwosComplement)]
		public int total_war_value
		{
			get {return _total_war_value;}
			set {_total_war_value = value;}
		}
		/// <summary>
		/// productionInfo and my_tokenInfo, at fields 9 and 11, are nested messages that start null
		/// on a new instance; no default object is created for them.
		/// </summary>
		private GuildWarProductionInfo _productionInfo;
		[ProtoMember(9, IsRequired = true, Name = @"productionInfo", DataFormat = DataFormat.Default)]
		public GuildWarProductionInfo productionInfo
		{
			get {return _productionInfo;}
			set {_productionInfo = value;}
		}
		/// <summary>
		/// my_teams at field 10 follows the same rule as the city lists: an empty list writes
		/// nothing, and decoding appends to it.
		/// </summary>
		private readonly List<GuildWarTeamSimpleInfo> _my_teams = new List<GuildWarTeamSimpleInfo>();
		[ProtoMember(10, Name = @"my_teams", DataFormat = DataFormat.Default)]
		public List<GuildWarTeamSimpleInfo> my_teams
		{
			get {return _my_teams;}
		}
		private GuildWarTokenInfo _my_tokenInfo;
		[ProtoMember(11, IsRequired = true, Name = @"my_tokenInfo", DataFormat = DataFormat.Default)]
		public GuildWarTokenInfo my_tokenInfo
		{
			get {return _my_tokenInfo;}
			set {_my_tokenInfo = value;}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}
