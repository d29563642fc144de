/*
 * Protobuf enum of five holy land kinds valued 1 to 5; SHENGTAN_GOlD has a lowercase l in both the
 * member and its Name string, and references must match that spelling.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_HolyLandType")]
	public enum EM_HolyLandType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"SHENGTAN_GOlD", Value = 1)]
		SHENGTAN_GOlD = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SHENGTAN_SOUL", Value = 2)]
		SHENGTAN_SOUL = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SHENGTAN_SUN", Value = 3)]
		SHENGTAN_SUN = 3,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SHENGTAN_DEFEND", Value = 4)]
		SHENGTAN_DEFEND = 4,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SHENGTAN_MINE", Value = 5)]
		SHENGTAN_MINE = 5
	}
	
}
