/*
 * Protobuf enum selecting one of three random shop kinds, numbered 1 to 3, with no member for 0.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_RandomShopType")]
	public enum EM_RandomShopType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_GUILD", Value = 1)]
		TYPE_GUILD = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_ARENA", Value = 2)]
		TYPE_ARENA = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"TYPE_BLACK", Value = 3)]
		TYPE_BLACK = 3
	}
	
}
