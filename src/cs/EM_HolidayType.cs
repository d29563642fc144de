/*
 * Protobuf enum of holiday kinds. Only the numeric Value is written in binary protobuf, so each
 * number must stay fixed once messages use it. The numbers have gaps at 6, 7, 10, 25 to 29 and 32
 * to 100, and the two guild war kinds sit apart at 101 and 102.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_HolidayType")]
	public enum EM_HolidayType
	{
		
		/// <summary>
		/// EM_NULL and NONE share the value 0, so they are aliases: NONE == EM_NULL is true, a
		/// switch cannot use both as case labels, and ToString on 0 may return either name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"EM_NULL", Value = 0)]
		EM_NULL = 0,
		
		[global::ProtoBuf.ProtoEnum(Name = @"NONE", Value = 0)]
		NONE = 0,
		
		[global::ProtoBuf.ProtoEnum(Name = @"LUCKY_WHEEL", Value = 1)]
		LUCKY_WHEEL = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"MONEY_WHEEL", Value = 2)]
		MONEY_WHEEL = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"MONEY_CHARGE_REWARD", Value = 3)]
		MONEY_CHARGE_REWARD = 3,
		
		[global::ProtoBuf.ProtoEnum(Name = @"MONEY_CONSUME_REWARD", Value = 4)]
		MONEY_CONSUME_REWARD = 4,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SLOTS", Value = 5)]
		SLOTS = 5,
		
		/// <summary>
		/// Values jump from 5 to 8 here; 6 and 7 name no member, so a 6 or 7 cast to this type is a
		/// value that Enum.IsDefined reports as undefined.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"JR_EXCHANGE", Value = 8)]
		JR_EXCHANGE = 8,
		
		[global::ProtoBuf.ProtoEnum(Name = @"JR_SIGN", Value = 9)]
		JR_SIGN = 9,
		
		[global::ProtoBuf.ProtoEnum(Name = @"DISCOUNT_SALE_BUY", Value = 11)]
		DISCOUNT_SALE_BUY = 11,
		
		[global::ProtoBuf.ProtoEnum(Name = @"DAILY_CHARGE", Value = 12)]
		DAILY_CHARGE = 12,
		
		[global::ProtoBuf.ProtoEnum(Name = @"MONTH_LEAP", Value = 13)]
		MONTH_LEAP = 13,
		
		[global::ProtoBuf.ProtoEnum(Name = @"DEFEND_TIMES", Value = 14)]
		DEFEND_TIMES = 14,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ARENA_TIMES", Value = 15)]
		ARENA_TIMES = 15,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ALTAR_ROB_TIMES", Value = 16)]
		ALTAR_ROB_TIMES = 16,
		
		[global::ProtoBuf.ProtoEnum(Name = @"OPEN_SERVER_RANK", Value = 17)]
		OPEN_SERVER_RANK = 17,
		
		[global::ProtoBuf.ProtoEnum(Name = @"CARD_FB_DOUBLE", Value = 18)]
		CARD_FB_DOUBLE = 18,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ALTAR_ROB_DOUBLE", Value = 19)]
		ALTAR_ROB_DOUBLE = 19,
		
		[global::ProtoBuf.ProtoEnum(Name = @"LIFE_DOUBLE", Value = 20)]
		LIFE_DOUBLE = 20,
		
		[global::ProtoBuf.ProtoEnum(Name = @"MINE_DOUBLE", Value = 21)]
		MINE_DOUBLE = 21,
		
		[global::ProtoBuf.ProtoEnum(Name = @"RED_BAG", Value = 22)]
		RED_BAG = 22,
		
		/// <summary>
		/// From here on, names mix upper and lower case. The Name strings repeat that casing
		/// exactly, and code must refer to these members as written.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Five_Star_Rate", Value = 23)]
		Five_Star_Rate = 23,
		
		[global::ProtoBuf.ProtoEnum(Name = @"Share_Times", Value = 24)]
		Share_Times = 24,
		
		[global::ProtoBuf.ProtoEnum(Name = @"Fashion_All_Sale", Value = 30)]
		Fashion_All_Sale = 30,
		
		[global::ProtoBuf.ProtoEnum(Name = @"Charge_All_Double", Value = 31)]
		Charge_All_Double = 31,
		
		/// <summary>
		/// Guild war kinds start at 101, which leaves 32 to 100 free, so a new kind given 32 cannot
		/// clash with them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"GUILD_WAR_APPLY", Value = 101)]
		GUILD_WAR_APPLY = 101,
		
		[global::ProtoBuf.ProtoEnum(Name = @"GUILD_WAR_FIGHT", Value = 102)]
		GUILD_WAR_FIGHT = 102
	}
	
}
