/*
 * Protobuf enum classifying items into ten kinds numbered 1 to 10 without gaps. No member is 0, so
 * default(EM_ItemType) names no kind.
 */
namespace cs{
	[global::ProtoBuf.ProtoContract(Name = @"EM_ItemType")]
	public enum EM_ItemType
	{
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_MONEY", Value = 1)]
		ITEM_MONEY = 1,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_PARTNER", Value = 2)]
		ITEM_PARTNER = 2,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_BUFF", Value = 3)]
		ITEM_BUFF = 3,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_GOLD", Value = 4)]
		ITEM_GOLD = 4,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_CARD", Value = 5)]
		ITEM_CARD = 5,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_SOUL_STONE", Value = 6)]
		ITEM_SOUL_STONE = 6,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_FAMILIAR", Value = 7)]
		ITEM_FAMILIAR = 7,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_ATTACK_ADD", Value = 8)]
		ITEM_ATTACK_ADD = 8,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_RUNIC_NUM", Value = 9)]
		ITEM_RUNIC_NUM = 9,
		
		/// <summary>
		/// A new kind should take 11 or above, because reusing a number would make an existing
		/// message decode as a different kind.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ITEM_FASHION", Value = 10)]
		ITEM_FASHION = 10
	}
	
}
