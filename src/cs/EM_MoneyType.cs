/*
 * Protobuf enum of currency kinds whose values run without gaps from 90001 to 90022. A kind's
 * position in the list is its value minus 90001; for example, SOUL is 90003 - 90001 = 2.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_MoneyType")]
	public enum EM_MoneyType
	{
		
		/// <summary>
		/// The range does not start at 0, so default(EM_MoneyType) and any int outside 90001 to
		/// 90022 cast to this type match no member. In protobuf's varint encoding, each of these
		/// values takes three bytes, since all of them lie between 2^14 and 2^21.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"MONEY", Value = 90001)]
		MONEY = 90001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"GOLD", Value = 90002)]
		GOLD = 90002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SOUL", Value = 90003)]
		SOUL = 90003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"STONE", Value = 90004)]
		STONE = 90004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"STAR", Value = 90005)]
		STAR = 90005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"HONOUR", Value = 90006)]
		HONOUR = 90006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"RUNIC", Value = 90007)]
		RUNIC = 90007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"BERYL", Value = 90008)]
		BERYL = 90008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"DEFEAT", Value = 90009)]
		DEFEAT = 90009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"SPIRIT", Value = 90010)]
		SPIRIT = 90010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"QUINTESSENCE", Value = 90011)]
		QUINTESSENCE = 90011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"GODS", Value = 90012)]
		GODS = 90012,
		
		[global::ProtoBuf.ProtoEnum(Name = @"REBORN", Value = 90013)]
		REBORN = 90013,
		
		[global::ProtoBuf.ProtoEnum(Name = @"LIFE", Value = 90014)]
		LIFE = 90014,
		
		[global::ProtoBuf.ProtoEnum(Name = @"STAR_TRANS", Value = 90015)]
		STAR_TRANS = 90015,
		
		[global::ProtoBuf.ProtoEnum(Name = @"POWER", Value = 90016)]
		POWER = 90016,
		
		[global::ProtoBuf.ProtoEnum(Name = @"GUILD_CONTRIBUTION", Value = 90017)]
		GUILD_CONTRIBUTION = 90017,
		
		[global::ProtoBuf.ProtoEnum(Name = @"HORSE_LEVEL_STONE", Value = 90018)]
		HORSE_LEVEL_STONE = 90018,
		
		[global::ProtoBuf.ProtoEnum(Name = @"HORSE_ADVANCE_STONE", Value = 90019)]
		HORSE_ADVANCE_STONE = 90019,
		
		[global::ProtoBuf.ProtoEnum(Name = @"WEAPON_ADVANCE_STONE", Value = 90020)]
		WEAPON_ADVANCE_STONE = 90020,
		
		[global::ProtoBuf.ProtoEnum(Name = @"WEAPON_GEM", Value = 90021)]
		WEAPON_GEM = 90021,
		
		/// <summary>
		/// Giving the next currency 90023 keeps the range free of gaps, so the value-minus-90001
		/// position rule still holds.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"WEAPON_REFINEMENT", Value = 90022)]
		WEAPON_REFINEMENT = 90022
	}
	
}
