/*
 * Protobuf enum of task states numbered 1 to 3 in the order unfinished, finished without reward,
 * finished with reward, so status >= FINISH_UNREWARD holds for both finished states.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_TaskStatus")]
	public enum EM_TaskStatus
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"UNFINISH", Value = 1)]
		UNFINISH = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"FINISH_UNREWARD", Value = 2)]
		FINISH_UNREWARD = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"FINISH_REWARD", Value = 3)]
		FINISH_REWARD = 3
	}
	
}
