/*
 * Protobuf enum of message categories: broadcast 1, system 2, social 3, with no member for 0.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_MsgType")]
	public enum EM_MsgType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"BROADCAST", Value = 1)]
		BROADCAST = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SYSTEM", Value = 2)]
		SYSTEM = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SOCIAL", Value = 3)]
		SOCIAL = 3
	}
	
}
