/*
 * Protobuf enum of log record kinds: register 1, login 2, charge 3, with no member for 0.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_LogInfoType")]
	public enum EM_LogInfoType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"LOG_REGISTER", Value = 1)]
		LOG_REGISTER = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"LOG_LOGIN", Value = 2)]
		LOG_LOGIN = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"LOG_CHARGE", Value = 3)]
		LOG_CHARGE = 3
	}
	
}
