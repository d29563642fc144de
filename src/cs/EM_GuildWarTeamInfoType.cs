/*
 * Protobuf enum of guild war team member kinds, valued 1 to 3; no member is 0, so the default
 * value names none of them.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_GuildWarTeamInfoType")]
	public enum EM_GuildWarTeamInfoType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"PLAYER", Value = 1)]
		PLAYER = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SHADOW", Value = 2)]
		SHADOW = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"AI", Value = 3)]
		AI = 3
	}
	
}
