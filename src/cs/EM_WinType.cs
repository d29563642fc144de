/*
 * Protobuf enum of an outcome, WIN 1 or LOSE 2; the value 0 names neither.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_WinType")]
	public enum EM_WinType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"WIN", Value = 1)]
		WIN = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"LOSE", Value = 2)]
		LOSE = 2
	}
	
}
