/*
 * Protobuf enum of magic skill effect kinds valued 1 to 6 without gaps. No member is 0, so an
 * unset or default value matches none of them.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_MagicSkillType")]
	public enum EM_MagicSkillType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"OWN_DPS", Value = 1)]
		OWN_DPS = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"OWN_DPS_RATE", Value = 2)]
		OWN_DPS_RATE = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"GLOBAL_DPS", Value = 3)]
		GLOBAL_DPS = 3,
		
		[global::ProtoBuf.ProtoEnum(Name = @"RUNIC_CRIT_RATE", Value = 4)]
		RUNIC_CRIT_RATE = 4,
		
		[global::ProtoBuf.ProtoEnum(Name = @"RUNIC_CRIT_TIMES", Value = 5)]
		RUNIC_CRIT_TIMES = 5,
		
		[global::ProtoBuf.ProtoEnum(Name = @"COIN_ADDITION", Value = 6)]
		COIN_ADDITION = 6
	}
	
}
