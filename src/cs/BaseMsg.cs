/*
 * Defines one protobuf-net enum, ID, that gives a fixed integer to each named C2S and S2C entry,
 * so the same number can be written as a protobuf enum and compared in code. Members are grouped
 * by name prefix into numeric blocks of roughly ten thousand each, from the 10000s for SyncTime
 * and Login up to the 290000s for Weapon. Within most blocks a C2S entry is followed by the S2C
 * entry one higher. A few S2C entries stand alone, with no C2S entry of the same name. No methods
 * or state live here, only named constants.
 */
namespace cs
{
	/// <summary>
	/// ProtoContract gives the enum the name "ID" for protobuf-net. The underlying type is the
	/// default int, and the largest value, 290012, fits easily. No member has the value 0, so
	/// default(ID), or a field of this type that was never assigned, matches no named member.
	/// Casting any int to ID compiles and runs even when Enum.IsDefined would return false, so a
	/// received number must be checked before relying on its name. No two members share a value.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ID")]
	public enum ID
	{
		
		/// <summary>
		/// In each entry below, the attribute's Name repeats the member identifier and its Value
		/// repeats the constant on the next line. The binary protobuf encoding carries only the
		/// number, so a change to either Value or the constant must be made to both to keep them
		/// equal. This pair starts the list at 10000. Its C2S entry is even and its S2C partner is
		/// odd, the reverse of the odd C2S, even S2C layout that most blocks from 20000 upward
		/// follow.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_SyncTime", Value=10000)]
		ID_C2S_SyncTime = 10000,
		
		/// <summary>
		/// 10001 is 10000 + 1. The even C2S, odd S2C layout holds for every pair from here through
		/// GoldDropRewardAds at 10023, and also for SuperReborn at 10108 and 10109.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_SyncTime", Value=10001)]
		ID_S2C_SyncTime = 10001,
		
		/// <summary>
		/// Declared ahead of 11005 and 11006 although its value is larger. C# takes each explicit
		/// constant as written, so declaration order changes none of the numbers. No C2S member
		/// carries the TimeZeroFresh name, and its value, 11007, is the next number after
		/// ReportCheat's S2C 11006.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_TimeZeroFresh", Value=11007)]
		ID_S2C_TimeZeroFresh = 11007,
		
		/// <summary>
		/// ReportCheat sits at 11005 and 11006, an odd C2S and even S2C pair in the 11000
		/// sub-range. That places it apart from the 10000 to 10023 run that holds Login and the
		/// other entries declared around it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_ReportCheat", Value=11005)]
		ID_C2S_ReportCheat = 11005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_ReportCheat", Value=11006)]
		ID_S2C_ReportCheat = 11006,
		
		/// <summary>
		/// Two S2C entries with the consecutive values 10101 and 10102 and no C2S entry of either
		/// name. They share the 10100 sub-range only with SuperReborn at 10108 and 10109, so 10103
		/// to 10107 are not members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_PushBroadcast", Value=10101)]
		ID_S2C_PushBroadcast = 10101,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_PushRetMsg", Value=10102)]
		ID_S2C_PushRetMsg = 10102,

		
		/// <summary>
		/// Login restarts the 10000 run at 10002, directly after SyncTime's 10001. Each C2S here is
		/// followed by its S2C one higher, for example 10002 then 10003, and the run continues
		/// without gaps up to 10023.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_Login", Value = 10002)]
		ID_C2S_Login = 10002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_Login", Value = 10003)]
		ID_S2C_Login = 10003,
		
		/// <summary>
		/// GetPlayerData takes 10004 and 10005, the next pair after Login's 10003.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GetPlayerData", Value = 10004)]
		ID_C2S_GetPlayerData = 10004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GetPlayerData", Value = 10005)]
		ID_S2C_GetPlayerData = 10005,
		
		/// <summary>
		/// SyncPower uses 10006 and 10007. Like every pair in this run, its C2S value is even and
		/// its S2C value is odd.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_SyncPower", Value = 10006)]
		ID_C2S_SyncPower = 10006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_SyncPower", Value = 10007)]
		ID_S2C_SyncPower = 10007,
		
		/// <summary>
		/// Reborn is at 10008 and 10009. SuperReborn, declared next, lives exactly 100 higher, and
		/// Sign comes after it in declaration order even though its values, 10010 and 10011, are
		/// smaller.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_Reborn", Value = 10008)]
		ID_C2S_Reborn = 10008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_Reborn", Value = 10009)]
		ID_S2C_Reborn = 10009,
		
		/// <summary>
		/// 10108 is 10008 + 100. Because of that offset, a test for the range 10000 to 10023 does
		/// not cover these two members, even though they are declared among the entries that range
		/// holds.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_SuperReborn", Value = 10108)]
		ID_C2S_SuperReborn = 10108,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_SuperReborn", Value = 10109)]
		ID_S2C_SuperReborn = 10109,
		
		/// <summary>
		/// Sign at 10010 and 10011 and FirstSign at 10012 and 10013 are adjacent pairs that share
		/// the Sign ending.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_Sign", Value = 10010)]
		ID_C2S_Sign = 10010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_Sign", Value = 10011)]
		ID_S2C_Sign = 10011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FirstSign", Value = 10012)]
		ID_C2S_FirstSign = 10012,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FirstSign", Value = 10013)]
		ID_S2C_FirstSign = 10013,
		
		/// <summary>
		/// OfflineGoldShow at 10014 and 10015 and OfflineGoldGetReward at 10016 and 10017 form two
		/// neighbouring pairs under the same OfflineGold prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_OfflineGoldShow", Value = 10014)]
		ID_C2S_OfflineGoldShow = 10014,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_OfflineGoldShow", Value = 10015)]
		ID_S2C_OfflineGoldShow = 10015,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_OfflineGoldGetReward", Value = 10016)]
		ID_C2S_OfflineGoldGetReward = 10016,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_OfflineGoldGetReward", Value = 10017)]
		ID_S2C_OfflineGoldGetReward = 10017,
		
		/// <summary>
		/// ChangeName uses 10018 and 10019. GuildChangeName further down shares the wording but has
		/// its own values, 230011 and 230012, so the two never collide.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ChangeName", Value = 10018)]
		ID_C2S_ChangeName = 10018,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ChangeName", Value = 10019)]
		ID_S2C_ChangeName = 10019,
		
		/// <summary>
		/// UseCode takes 10020 and 10021, leaving one pair of the run still to come.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_UseCode", Value = 10020)]
		ID_C2S_UseCode = 10020,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_UseCode", Value = 10021)]
		ID_S2C_UseCode = 10021,
		
		/// <summary>
		/// GoldDropRewardAds closes the 10000 run at 10022 and 10023. Leaving out the spaces around
		/// "=" in the attribute has no effect.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GoldDropRewardAds", Value=10022)]
		ID_C2S_GoldDropRewardAds = 10022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GoldDropRewardAds", Value=10023)]
		ID_S2C_GoldDropRewardAds = 10023,

		
		/// <summary>
		/// The Fight block begins at 20001. From here on, most blocks start with an odd C2S value
		/// ending in 1 and give its S2C partner the next even number, so C2S_FightRefresh 20001
		/// pairs with S2C_FightRefresh 20002.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightRefresh", Value = 20001)]
		ID_C2S_FightRefresh = 20001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightRefresh", Value = 20002)]
		ID_S2C_FightRefresh = 20002,
		
		/// <summary>
		/// FightGoldBossKill continues the block at 20003 and 20004.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightGoldBossKill", Value = 20003)]
		ID_C2S_FightGoldBossKill = 20003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightGoldBossKill", Value = 20004)]
		ID_S2C_FightGoldBossKill = 20004,
		
		/// <summary>
		/// FightUseSkill at 20005 and 20006 and FightClearSkill at 20007 and 20008 form a
		/// use-then-clear layout. The Horse entries repeat it lower down, with the clear pair at
		/// 20019 and 20020.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightUseSkill", Value = 20005)]
		ID_C2S_FightUseSkill = 20005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightUseSkill", Value = 20006)]
		ID_S2C_FightUseSkill = 20006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightClearSkill", Value = 20007)]
		ID_C2S_FightClearSkill = 20007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightClearSkill", Value = 20008)]
		ID_S2C_FightClearSkill = 20008,
		
		/// <summary>
		/// FightaddFairy keeps a lowercase "add" in both the identifier and the Name string. The
		/// binary encoding uses only 20009 and 20010, so the spelling matters where the name is
		/// handled as text. Enum.Parse, for example, is case-sensitive unless told otherwise.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightaddFairy", Value = 20009)]
		ID_C2S_FightaddFairy = 20009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightaddFairy", Value = 20010)]
		ID_S2C_FightaddFairy = 20010,
		
		/// <summary>
		/// FightGetFairy takes 20011 and 20012, the pair right after FightaddFairy.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightGetFairy", Value = 20011)]
		ID_C2S_FightGetFairy = 20011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightGetFairy", Value = 20012)]
		ID_S2C_FightGetFairy = 20012,
		
		/// <summary>
		/// FightBuyBossTime uses 20013 and 20014.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightBuyBossTime", Value = 20013)]
		ID_C2S_FightBuyBossTime = 20013,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightBuyBossTime", Value = 20014)]
		ID_S2C_FightBuyBossTime = 20014,
		
		/// <summary>
		/// FightGetBossSprite uses 20015 and 20016, the last Fight pair before the Horse entries.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightGetBossSprite", Value = 20015)]
		ID_C2S_FightGetBossSprite = 20015,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightGetBossSprite", Value = 20016)]
		ID_S2C_FightGetBossSprite = 20016,
		
		/// <summary>
		/// FightUseHorse has the six-digit values 200017 and 200018. Numerically they fall in the
		/// 200000s, after DefendRank's 200010 and before GuildSave's 210001. They do not collide
		/// with the Defend members, which stop at 200010. The numbers 20017 and 20018 are not
		/// members of the enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightUseHorse", Value = 200017)]
		ID_C2S_FightUseHorse = 200017,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightUseHorse", Value = 200018)]
		ID_S2C_FightUseHorse = 200018,
		
		/// <summary>
		/// FightClearHorse uses 20019 and 20020, the highest values in the 20000 range.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FightClearHorse", Value = 20019)]
		ID_C2S_FightClearHorse = 20019,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FightClearHorse", Value = 20020)]
		ID_S2C_FightClearHorse = 20020,

		
		/// <summary>
		/// The Magic block holds four pairs from 30001 to 30008. BatchDJ and BatchTransDJ come
		/// first at 30001 to 30004, followed by RunicLevelUp and ItemLevelUp.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MagicBatchDJ", Value = 30001)]
		ID_C2S_MagicBatchDJ = 30001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MagicBatchDJ", Value = 30002)]
		ID_S2C_MagicBatchDJ = 30002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MagicBatchTransDJ", Value = 30003)]
		ID_C2S_MagicBatchTransDJ = 30003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MagicBatchTransDJ", Value = 30004)]
		ID_S2C_MagicBatchTransDJ = 30004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MagicRunicLevelUp", Value = 30005)]
		ID_C2S_MagicRunicLevelUp = 30005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MagicRunicLevelUp", Value = 30006)]
		ID_S2C_MagicRunicLevelUp = 30006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MagicItemLevelUp", Value = 30007)]
		ID_C2S_MagicItemLevelUp = 30007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MagicItemLevelUp", Value = 30008)]
		ID_S2C_MagicItemLevelUp = 30008,

		
		/// <summary>
		/// The Card block runs from 40001 to 40006, with the Compose, TalentUp and Advance pairs in
		/// odd C2S, even S2C order. CardFB at 140001 and CardFightReplay at 80000 share the Card
		/// prefix but not this range.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardCompose", Value = 40001)]
		ID_C2S_CardCompose = 40001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardCompose", Value = 40002)]
		ID_S2C_CardCompose = 40002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardTalentUp", Value = 40003)]
		ID_C2S_CardTalentUp = 40003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardTalentUp", Value = 40004)]
		ID_S2C_CardTalentUp = 40004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardAdvance", Value = 40005)]
		ID_C2S_CardAdvance = 40005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardAdvance", Value = 40006)]
		ID_S2C_CardAdvance = 40006,

		
		/// <summary>
		/// Shop uses 50001 to 50004 for its Buy and FirstBuyReward pairs. RandomShop at 150001
		/// upward is a separate range.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ShopBuy", Value = 50001)]
		ID_C2S_ShopBuy = 50001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ShopBuy", Value = 50002)]
		ID_S2C_ShopBuy = 50002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ShopFirstBuyReward", Value = 50003)]
		ID_C2S_ShopFirstBuyReward = 50003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ShopFirstBuyReward", Value = 50004)]
		ID_S2C_ShopFirstBuyReward = 50004,

		
		/// <summary>
		/// Task takes 60001 to 60004, with GetReward and then Refresh.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_TaskGetReward", Value = 60001)]
		ID_C2S_TaskGetReward = 60001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_TaskGetReward", Value = 60002)]
		ID_S2C_TaskGetReward = 60002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_TaskRefresh", Value = 60003)]
		ID_C2S_TaskRefresh = 60003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_TaskRefresh", Value = 60004)]
		ID_S2C_TaskRefresh = 60004,

		
		/// <summary>
		/// Rank lives at 61001 to 61008, a sub-range 1000 above Task inside the 60000s. It holds
		/// four pairs: Level, Arena, Guild and PlayerInfo.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RankLoadLevel", Value = 61001)]
		ID_C2S_RankLoadLevel = 61001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RankLoadLevel", Value = 61002)]
		ID_S2C_RankLoadLevel = 61002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RankLoadArena", Value = 61003)]
		ID_C2S_RankLoadArena = 61003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RankLoadArena", Value = 61004)]
		ID_S2C_RankLoadArena = 61004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RankLoadGuild", Value = 61005)]
		ID_C2S_RankLoadGuild = 61005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RankLoadGuild", Value = 61006)]
		ID_S2C_RankLoadGuild = 61006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RankLoadPlayerInfo", Value = 61007)]
		ID_C2S_RankLoadPlayerInfo = 61007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RankLoadPlayerInfo", Value = 61008)]
		ID_S2C_RankLoadPlayerInfo = 61008,

		
		/// <summary>
		/// Totem runs from 70001 to 70010 as five pairs. The blank lines between some of its
		/// entries change nothing.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_TotemRefresh", Value = 70001)]
		ID_C2S_TotemRefresh = 70001,

		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_TotemRefresh", Value = 70002)]
		ID_S2C_TotemRefresh = 70002,

		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_TotemBuy", Value = 70003)]
		ID_C2S_TotemBuy = 70003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_TotemBuy", Value = 70004)]
		ID_S2C_TotemBuy = 70004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_TotemLevelUp", Value = 70005)]
		ID_C2S_TotemLevelUp = 70005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_TotemLevelUp", Value = 70006)]
		ID_S2C_TotemLevelUp = 70006,
		
		/// <summary>
		/// The Super variants at 70007 to 70010 come after the plain Refresh and Buy entries at
		/// 70001 to 70004, with LevelUp at 70005 and 70006 between them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_TotemRefreshSuper", Value = 70007)]
		ID_C2S_TotemRefreshSuper = 70007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_TotemRefreshSuper", Value = 70008)]
		ID_S2C_TotemRefreshSuper = 70008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_TotemBuySuper", Value = 70009)]
		ID_C2S_TotemBuySuper = 70009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_TotemBuySuper", Value = 70010)]
		ID_S2C_TotemBuySuper = 70010,

		
		/// <summary>
		/// CardFightReplay has no C2S entry of the same name. It takes the round value 80000, and
		/// the Arena pairs start one above it at 80001.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_CardFightReplay", Value=80000)]
		ID_S2C_CardFightReplay = 80000,
		
		/// <summary>
		/// The Arena block holds eight pairs from 80001 to 80016, each with an odd C2S and an even
		/// S2C value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaLoadInfo", Value = 80001)]
		ID_C2S_ArenaLoadInfo = 80001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaLoadInfo", Value = 80002)]
		ID_S2C_ArenaLoadInfo = 80002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaLoadFightLog", Value = 80003)]
		ID_C2S_ArenaLoadFightLog = 80003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaLoadFightLog", Value = 80004)]
		ID_S2C_ArenaLoadFightLog = 80004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaGetReward", Value = 80005)]
		ID_C2S_ArenaGetReward = 80005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaGetReward", Value = 80006)]
		ID_S2C_ArenaGetReward = 80006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaResetTimes", Value = 80007)]
		ID_C2S_ArenaResetTimes = 80007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaResetTimes", Value = 80008)]
		ID_S2C_ArenaResetTimes = 80008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaLoadPlayerInfo", Value = 80009)]
		ID_C2S_ArenaLoadPlayerInfo = 80009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaLoadPlayerInfo", Value = 80010)]
		ID_S2C_ArenaLoadPlayerInfo = 80010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaChangeGroup", Value = 80011)]
		ID_C2S_ArenaChangeGroup = 80011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaChangeGroup", Value = 80012)]
		ID_S2C_ArenaChangeGroup = 80012,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaReplayFight", Value = 80013)]
		ID_C2S_ArenaReplayFight = 80013,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaReplayFight", Value = 80014)]
		ID_S2C_ArenaReplayFight = 80014,
		
		/// <summary>
		/// ArenaPK takes 80015 and 80016, the highest numbers in the 80000 range.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ArenaPK", Value = 80015)]
		ID_C2S_ArenaPK = 80015,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ArenaPK", Value = 80016)]
		ID_S2C_ArenaPK = 80016,

		
		/// <summary>
		/// Familiar starts at 91001 rather than 90001, so no member falls between 80016 and 91001.
		/// Its two pairs end at 91004.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FamiliarSwitch", Value = 91001)]
		ID_C2S_FamiliarSwitch = 91001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FamiliarSwitch", Value = 91002)]
		ID_S2C_FamiliarSwitch = 91002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FamiliarGet", Value = 91003)]
		ID_C2S_FamiliarGet = 91003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FamiliarGet", Value = 91004)]
		ID_S2C_FamiliarGet = 91004,

		
		/// <summary>
		/// Partner at 100001 to 100004 is the first six-digit block. Every later block is six
		/// digits too, and all of them still fit in int.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_PartnerSwitch", Value=100001)]
		ID_C2S_PartnerSwitch = 100001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_PartnerSwitch", Value=100002)]
		ID_S2C_PartnerSwitch = 100002,

		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_PartnerGetExtraReward", Value=100003)]
		ID_C2S_PartnerGetExtraReward = 100003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_PartnerGetExtraReward", Value=100004)]
		ID_S2C_PartnerGetExtraReward = 100004,
		
		/// <summary>
		/// Mine holds seven pairs from 110001 to 110014. LoadMyInfo and LoadInfo come first, then
		/// Attack, Occupy and AddOccupyTimes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MineLoadMyInfo", Value = 110001)]
		ID_C2S_MineLoadMyInfo = 110001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MineLoadMyInfo", Value = 110002)]
		ID_S2C_MineLoadMyInfo = 110002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MineLoadInfo", Value = 110003)]
		ID_C2S_MineLoadInfo = 110003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MineLoadInfo", Value = 110004)]
		ID_S2C_MineLoadInfo = 110004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MineAttack", Value = 110005)]
		ID_C2S_MineAttack = 110005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MineAttack", Value = 110006)]
		ID_S2C_MineAttack = 110006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MineOccupy", Value = 110007)]
		ID_C2S_MineOccupy = 110007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MineOccupy", Value = 110008)]
		ID_S2C_MineOccupy = 110008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MineAddOccupyTimes", Value = 110009)]
		ID_C2S_MineAddOccupyTimes = 110009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MineAddOccupyTimes", Value = 110010)]
		ID_S2C_MineAddOccupyTimes = 110010,
		
		/// <summary>
		/// BerylSell at 110011 and 110012 and LoadFightLog at 110013 and 110014 close the Mine
		/// block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_MineBerylSell", Value=110011)]
		ID_C2S_MineBerylSell = 110011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_MineBerylSell", Value=110012)]
		ID_S2C_MineBerylSell = 110012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_MineLoadFightLog", Value=110013)]
		ID_C2S_MineLoadFightLog = 110013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_MineLoadFightLog", Value=110014)]
		ID_S2C_MineLoadFightLog = 110014,

		
		/// <summary>
		/// Altar holds nine pairs from 120001 to 120018, ending with ChangeGroup.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarLoadInfo", Value = 120001)]
		ID_C2S_AltarLoadInfo = 120001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarLoadInfo", Value = 120002)]
		ID_S2C_AltarLoadInfo = 120002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarLoadFightLog", Value = 120003)]
		ID_C2S_AltarLoadFightLog = 120003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarLoadFightLog", Value = 120004)]
		ID_S2C_AltarLoadFightLog = 120004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarResetRobTimes", Value = 120005)]
		ID_C2S_AltarResetRobTimes = 120005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarResetRobTimes", Value = 120006)]
		ID_S2C_AltarResetRobTimes = 120006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarUpLimit", Value = 120007)]
		ID_C2S_AltarUpLimit = 120007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarUpLimit", Value = 120008)]
		ID_S2C_AltarUpLimit = 120008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarLevelUp", Value = 120009)]
		ID_C2S_AltarLevelUp = 120009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarLevelUp", Value = 120010)]
		ID_S2C_AltarLevelUp = 120010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarAddExp", Value = 120011)]
		ID_C2S_AltarAddExp = 120011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarAddExp", Value = 120012)]
		ID_S2C_AltarAddExp = 120012,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarLoadRobPanel", Value = 120013)]
		ID_C2S_AltarLoadRobPanel = 120013,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarLoadRobPanel", Value = 120014)]
		ID_S2C_AltarLoadRobPanel = 120014,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarRob", Value = 120015)]
		ID_C2S_AltarRob = 120015,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarRob", Value = 120016)]
		ID_S2C_AltarRob = 120016,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AltarChangeGroup", Value = 120017)]
		ID_C2S_AltarChangeGroup = 120017,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AltarChangeGroup", Value = 120018)]
		ID_S2C_AltarChangeGroup = 120018,

		
		/// <summary>
		/// ChargePush is an S2C entry with no C2S partner. It takes the round value 130000, which
		/// no Holiday pair uses.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_ChargePush", Value=130000)]
		ID_S2C_ChargePush = 130000,
		
		/// <summary>
		/// HolidayPushStart at 131000 and the six pushes at 131001 to 131006 are all S2C. They sit
		/// 1000 above the 130000 base, and both the odd and the even values here belong to S2C
		/// entries.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushStart", Value=131000)]
		ID_S2C_HolidayPushStart = 131000,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushMoneyWheelMoney", Value=131001)]
		ID_S2C_HolidayPushMoneyWheelMoney = 131001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushMoneyChargeMoney", Value=131002)]
		ID_S2C_HolidayPushMoneyChargeMoney = 131002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushMoneyConsumeMoney", Value=131003)]
		ID_S2C_HolidayPushMoneyConsumeMoney = 131003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushMoneyChargeDailyHData", Value=131004)]
		ID_S2C_HolidayPushMoneyChargeDailyHData = 131004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushMoneyMonthLeapHData", Value=131005)]
		ID_S2C_HolidayPushMoneyMonthLeapHData = 131005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushRedBagHData", Value=131006)]
		ID_S2C_HolidayPushRedBagHData = 131006,
		
		/// <summary>
		/// The LoadAllData pair at 130091 and 130092 and the LoadHData pair at 130093 and 130094
		/// are declared before the 130001 pairs. Their values lie above those pairs, whose highest
		/// is 130038.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayLoadAllData", Value = 130091)]
		ID_C2S_HolidayLoadAllData = 130091,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayLoadAllData", Value = 130092)]
		ID_S2C_HolidayLoadAllData = 130092,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayLoadHData", Value = 130093)]
		ID_C2S_HolidayLoadHData = 130093,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayLoadHData", Value = 130094)]
		ID_S2C_HolidayLoadHData = 130094,
		
		/// <summary>
		/// The Holiday request pairs run without gaps from 130001 to 130038, nineteen pairs in all.
		/// Each C2S value is odd and its S2C partner is one higher.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayLuckyWheel", Value = 130001)]
		ID_C2S_HolidayLuckyWheel = 130001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayLuckyWheel", Value = 130002)]
		ID_S2C_HolidayLuckyWheel = 130002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayMoneyWheel", Value = 130003)]
		ID_C2S_HolidayMoneyWheel = 130003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayMoneyWheel", Value = 130004)]
		ID_S2C_HolidayMoneyWheel = 130004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayMoneyChargeReward", Value = 130005)]
		ID_C2S_HolidayMoneyChargeReward = 130005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayMoneyChargeReward", Value = 130006)]
		ID_S2C_HolidayMoneyChargeReward = 130006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayMoneyConsumeReward", Value = 130007)]
		ID_C2S_HolidayMoneyConsumeReward = 130007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayMoneyConsumeReward", Value = 130008)]
		ID_S2C_HolidayMoneyConsumeReward = 130008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidaySlots", Value = 130009)]
		ID_C2S_HolidaySlots = 130009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidaySlots", Value = 130010)]
		ID_S2C_HolidaySlots = 130010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayJRExchangeLoadData", Value = 130011)]
		ID_C2S_HolidayJRExchangeLoadData = 130011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayJRExchangeLoadData", Value = 130012)]
		ID_S2C_HolidayJRExchangeLoadData = 130012,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayJRBuy", Value = 130013)]
		ID_C2S_HolidayJRBuy = 130013,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayJRBuy", Value = 130014)]
		ID_S2C_HolidayJRBuy = 130014,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayJRExchange", Value = 130015)]
		ID_C2S_HolidayJRExchange = 130015,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayJRExchange", Value = 130016)]
		ID_S2C_HolidayJRExchange = 130016,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayJRSign", Value = 130017)]
		ID_C2S_HolidayJRSign = 130017,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayJRSign", Value = 130018)]
		ID_S2C_HolidayJRSign = 130018,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayDiscountSaleLoadData", Value = 130019)]
		ID_C2S_HolidayDiscountSaleLoadData = 130019,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayDiscountSaleLoadData", Value = 130020)]
		ID_S2C_HolidayDiscountSaleLoadData = 130020,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayDiscountSaleBuy", Value = 130021)]
		ID_C2S_HolidayDiscountSaleBuy = 130021,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayDiscountSaleBuy", Value = 130022)]
		ID_S2C_HolidayDiscountSaleBuy = 130022,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayDailyCharge", Value = 130023)]
		ID_C2S_HolidayDailyCharge = 130023,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayDailyCharge", Value = 130024)]
		ID_S2C_HolidayDailyCharge = 130024,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayMonthLeap", Value = 130025)]
		ID_C2S_HolidayMonthLeap = 130025,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayMonthLeap", Value = 130026)]
		ID_S2C_HolidayMonthLeap = 130026,
		
		/// <summary>
		/// DefendTimes, ArenaTimes and AltarRobTimes at 130027 to 130032 echo the names of the
		/// Defend, Arena and Altar blocks, but their values lie only in the 130000s.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayDefendTimes", Value = 130027)]
		ID_C2S_HolidayDefendTimes = 130027,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayDefendTimes", Value = 130028)]
		ID_S2C_HolidayDefendTimes = 130028,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayArenaTimes", Value = 130029)]
		ID_C2S_HolidayArenaTimes = 130029,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayArenaTimes", Value = 130030)]
		ID_S2C_HolidayArenaTimes = 130030,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayAltarRobTimes", Value = 130031)]
		ID_C2S_HolidayAltarRobTimes = 130031,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayAltarRobTimes", Value = 130032)]
		ID_S2C_HolidayAltarRobTimes = 130032,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayLoadNewServerRank", Value = 130033)]
		ID_C2S_HolidayLoadNewServerRank = 130033,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayLoadNewServerRank", Value = 130034)]
		ID_S2C_HolidayLoadNewServerRank = 130034,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayRedBag", Value = 130035)]
		ID_C2S_HolidayRedBag = 130035,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayRedBag", Value = 130036)]
		ID_S2C_HolidayRedBag = 130036,	
		
		/// <summary>
		/// HolidayShare at 130037 and 130038 is the last pair of the run. The trailing whitespace
		/// after the previous comma is harmless.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_HolidayShare", Value = 130037)]
		ID_C2S_HolidayShare = 130037,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_HolidayShare", Value = 130038)]
		ID_S2C_HolidayShare = 130038,
				
		/// <summary>
		/// 130137 is HolidayShare's C2S value 130037 plus 100. This S2C entry is odd and has no C2S
		/// partner of the same name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolidayPushShareData", Value=130137)]
		ID_S2C_HolidayPushShareData = 130137,
		
					
		/// <summary>
		/// CardFB holds five pairs from 140001 to 140010, ending with DailyGetLife. The space after
		/// its last comma has no effect.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardFBFight", Value = 140001)]
		ID_C2S_CardFBFight = 140001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardFBFight", Value = 140002)]
		ID_S2C_CardFBFight = 140002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardFBRaids", Value = 140003)]
		ID_C2S_CardFBRaids = 140003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardFBRaids", Value = 140004)]
		ID_S2C_CardFBRaids = 140004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardFBResetTimes", Value = 140005)]
		ID_C2S_CardFBResetTimes = 140005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardFBResetTimes", Value = 140006)]
		ID_S2C_CardFBResetTimes = 140006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardFBBuyLife", Value = 140007)]
		ID_C2S_CardFBBuyLife = 140007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardFBBuyLife", Value = 140008)]
		ID_S2C_CardFBBuyLife = 140008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_CardFBDailyGetLife", Value = 140009)]
		ID_C2S_CardFBDailyGetLife = 140009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_CardFBDailyGetLife", Value = 140010)]
		ID_S2C_CardFBDailyGetLife = 140010, 
		
		/// <summary>
		/// RandomShop holds three shops, each with a Refresh pair then a Buy pair: Arena at 150001
		/// to 150004, Black at 150005 to 150008 and Guild at 150009 to 150012.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RandomShopArenaShopRefresh", Value = 150001)]
		ID_C2S_RandomShopArenaShopRefresh = 150001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RandomShopArenaShopRefresh", Value = 150002)]
		ID_S2C_RandomShopArenaShopRefresh = 150002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RandomShopArenaShopBuy", Value = 150003)]
		ID_C2S_RandomShopArenaShopBuy = 150003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RandomShopArenaShopBuy", Value = 150004)]
		ID_S2C_RandomShopArenaShopBuy = 150004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RandomShopBlackShopRefresh", Value = 150005)]
		ID_C2S_RandomShopBlackShopRefresh = 150005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RandomShopBlackShopRefresh", Value = 150006)]
		ID_S2C_RandomShopBlackShopRefresh = 150006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RandomShopBlackShopBuy", Value = 150007)]
		ID_C2S_RandomShopBlackShopBuy = 150007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RandomShopBlackShopBuy", Value = 150008)]
		ID_S2C_RandomShopBlackShopBuy = 150008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RandomShopGuildShopRefresh", Value = 150009)]
		ID_C2S_RandomShopGuildShopRefresh = 150009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RandomShopGuildShopRefresh", Value = 150010)]
		ID_S2C_RandomShopGuildShopRefresh = 150010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_RandomShopGuildShopBuy", Value = 150011)]
		ID_C2S_RandomShopGuildShopBuy = 150011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_RandomShopGuildShopBuy", Value = 150012)]
		ID_S2C_RandomShopGuildShopBuy = 150012,
		
		/// <summary>
		/// Achievement uses 160001 to 160004 for its Update and GetReward pairs.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AchievementUpdate", Value = 160001)]
		ID_C2S_AchievementUpdate = 160001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AchievementUpdate", Value = 160002)]
		ID_S2C_AchievementUpdate = 160002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AchievementGetReward", Value = 160003)]
		ID_C2S_AchievementGetReward = 160003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AchievementGetReward", Value = 160004)]
		ID_S2C_AchievementGetReward = 160004,
		
		/// <summary>
		/// WarPath holds eight pairs from 170001 to 170016, covering SyncGold, Start, Kill,
		/// GetReward, LoadLog, two rank loads and GuildDetail.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathSyncGold", Value = 170001)]
		ID_C2S_WarPathSyncGold = 170001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathSyncGold", Value = 170002)]
		ID_S2C_WarPathSyncGold = 170002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathStart", Value = 170003)]
		ID_C2S_WarPathStart = 170003,

		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathStart", Value = 170004)]
		ID_S2C_WarPathStart = 170004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathKill", Value = 170005)]
		ID_C2S_WarPathKill = 170005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathKill", Value = 170006)]
		ID_S2C_WarPathKill = 170006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathGetReward", Value = 170007)]
		ID_C2S_WarPathGetReward = 170007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathGetReward", Value = 170008)]
		ID_S2C_WarPathGetReward = 170008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathLoadLog", Value = 170009)]
		ID_C2S_WarPathLoadLog = 170009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathLoadLog", Value = 170010)]
		ID_S2C_WarPathLoadLog = 170010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathMemberRank", Value = 170011)]
		ID_C2S_WarPathMemberRank = 170011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathMemberRank", Value = 170012)]
		ID_S2C_WarPathMemberRank = 170012,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathGuildRank", Value = 170013)]
		ID_C2S_WarPathGuildRank = 170013,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathGuildRank", Value = 170014)]
		ID_S2C_WarPathGuildRank = 170014,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WarPathGuildDetail", Value = 170015)]
		ID_C2S_WarPathGuildDetail = 170015,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WarPathGuildDetail", Value = 170016)]
		ID_S2C_WarPathGuildDetail = 170016,
		
		/// <summary>
		/// WarPathPushStatue is S2C at the odd value 170017, the next number after
		/// WarPathGuildDetail's 170016. No C2S member has this name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_WarPathPushStatue", Value=170017)]
		ID_S2C_WarPathPushStatue = 170017,
		
		/// <summary>
		/// Festivity has one pair at 180001 and 180002, followed by an S2C push at 180003.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_FestivityGetReward", Value = 180001)]
		ID_C2S_FestivityGetReward = 180001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FestivityGetReward", Value = 180002)]
		ID_S2C_FestivityGetReward = 180002,
		
		/// <summary>
		/// 180003 is odd even though this is an S2C entry, because it continues the count after the
		/// GetReward pair.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_FestivityPushToday", Value = 180003)]
		ID_S2C_FestivityPushToday = 180003,
		
		/// <summary>
		/// AutoFight holds five pairs from 190001 to 190010: Start, Cancel, GetReward, Jump and
		/// Over.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AutoFightStart", Value = 190001)]
		ID_C2S_AutoFightStart = 190001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AutoFightStart", Value = 190002)]
		ID_S2C_AutoFightStart = 190002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AutoFightCancel", Value = 190003)]
		ID_C2S_AutoFightCancel = 190003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AutoFightCancel", Value = 190004)]
		ID_S2C_AutoFightCancel = 190004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AutoFightGetReward", Value = 190005)]
		ID_C2S_AutoFightGetReward = 190005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AutoFightGetReward", Value = 190006)]
		ID_S2C_AutoFightGetReward = 190006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AutoFightJump", Value = 190007)]
		ID_C2S_AutoFightJump = 190007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AutoFightJump", Value = 190008)]
		ID_S2C_AutoFightJump = 190008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_AutoFightOver", Value = 190009)]
		ID_C2S_AutoFightOver = 190009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_AutoFightOver", Value = 190010)]
		ID_S2C_AutoFightOver = 190010,
		
		/// <summary>
		/// Defend runs from 200001 to 200010. FightUseHorse, with 200017 and 200018, also falls in
		/// the 200000s but above this block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_DefendStart", Value = 200001)]
		ID_C2S_DefendStart = 200001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_DefendStart", Value = 200002)]
		ID_S2C_DefendStart = 200002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_DefendWinLevel", Value = 200003)]
		ID_C2S_DefendWinLevel = 200003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_DefendWinLevel", Value = 200004)]
		ID_S2C_DefendWinLevel = 200004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_DefendGetLevelReward", Value = 200005)]
		ID_C2S_DefendGetLevelReward = 200005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_DefendGetLevelReward", Value = 200006)]
		ID_S2C_DefendGetLevelReward = 200006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_DefendGetFinalReward", Value = 200007)]
		ID_C2S_DefendGetFinalReward = 200007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_DefendGetFinalReward", Value = 200008)]
		ID_S2C_DefendGetFinalReward = 200008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_DefendRank", Value = 200009)]
		ID_C2S_DefendRank = 200009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_DefendRank", Value = 200010)]
		ID_S2C_DefendRank = 200010,
		
		/// <summary>
		/// Guide uses 210001 to 210006 for its Save, ReqMsg and ReqPreItem pairs.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuideSave", Value=210001)]
		ID_C2S_GuideSave = 210001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuideSave", Value=210002)]
		ID_S2C_GuideSave = 210002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuideReqMsg", Value=210003)]
		ID_C2S_GuideReqMsg = 210003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuideReqMsg", Value=210004)]
		ID_S2C_GuideReqMsg = 210004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuideReqPreItem", Value=210005)]
		ID_C2S_GuideReqPreItem = 210005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuideReqPreItem", Value=210006)]
		ID_S2C_GuideReqPreItem = 210006,
		
		/// <summary>
		/// HolyLand has two pairs, LevelUp and Reset, at 220001 to 220004.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_HolyLandLevelUp", Value=220001)]
		ID_C2S_HolyLandLevelUp = 220001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolyLandLevelUp", Value=220002)]
		ID_S2C_HolyLandLevelUp = 220002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_HolyLandReset", Value=220003)]
		ID_C2S_HolyLandReset = 220003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HolyLandReset", Value=220004)]
		ID_S2C_HolyLandReset = 220004,
		
		/// <summary>
		/// The Guild block mostly uses 230001 to 230052 in odd C2S, even S2C pairs. Several entries
		/// sit exactly 1000 higher, in the 231000s, so adding a guild entry means checking both
		/// sub-ranges for a free number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildLoadInfo", Value=230001)]
		ID_C2S_GuildLoadInfo = 230001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildLoadInfo", Value=230002)]
		ID_S2C_GuildLoadInfo = 230002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildJoinPannelRefresh", Value = 230003)]
		ID_C2S_GuildJoinPannelRefresh = 230003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildJoinPannelRefresh", Value = 230004)]
		ID_S2C_GuildJoinPannelRefresh = 230004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildLoadDetail", Value=230005)]
		ID_C2S_GuildLoadDetail = 230005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildLoadDetail", Value=230006)]
		ID_S2C_GuildLoadDetail = 230006,
		
		/// <summary>
		/// GuildSearch at 231005 and 231006 is GuildLoadDetail's pair, 230005 and 230006, plus
		/// 1000. It is declared between LoadDetail and Quit.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildSearch", Value=231005)]
		ID_C2S_GuildSearch = 231005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildSearch", Value=231006)]
		ID_S2C_GuildSearch = 231006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildQuit", Value = 230007)]
		ID_C2S_GuildQuit = 230007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildQuit", Value = 230008)]
		ID_S2C_GuildQuit = 230008,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildChangeFlag", Value = 230009)]
		ID_C2S_GuildChangeFlag = 230009,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildChangeFlag", Value = 230010)]
		ID_S2C_GuildChangeFlag = 230010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildChangeName", Value = 230011)]
		ID_C2S_GuildChangeName = 230011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildChangeName", Value = 230012)]
		ID_S2C_GuildChangeName = 230012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildDismiss", Value=230013)]
		ID_C2S_GuildDismiss = 230013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildDismiss", Value=230014)]
		ID_S2C_GuildDismiss = 230014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildKick", Value=230015)]
		ID_C2S_GuildKick = 230015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildKick", Value=230016)]
		ID_S2C_GuildKick = 230016,
		
		/// <summary>
		/// GuildKickMsg is S2C-only at 231016, which is GuildKick's S2C value 230016 plus 1000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildKickMsg", Value=231016)]
		ID_S2C_GuildKickMsg = 231016,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildSign", Value=230017)]
		ID_C2S_GuildSign = 230017,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildSign", Value=230018)]
		ID_S2C_GuildSign = 230018,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildChangeSlogon", Value=230019)]
		ID_C2S_GuildChangeSlogon = 230019,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildChangeSlogon", Value = 230020)]
		ID_S2C_GuildChangeSlogon = 230020,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildApply", Value = 230021)]
		ID_C2S_GuildApply = 230021,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildApply", Value = 230022)]
		ID_S2C_GuildApply = 230022,
		
		/// <summary>
		/// GuildPushJoin is S2C-only at 231022, which is GuildApply's S2C value 230022 plus 1000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildPushJoin", Value=231022)]
		ID_S2C_GuildPushJoin = 231022,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildLoadManage", Value = 230023)]
		ID_C2S_GuildLoadManage = 230023,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildLoadManage", Value = 230024)]
		ID_S2C_GuildLoadManage = 230024,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildAppoint", Value = 230025)]
		ID_C2S_GuildAppoint = 230025,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildAppoint", Value = 230026)]
		ID_S2C_GuildAppoint = 230026,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildBuild", Value = 230027)]
		ID_C2S_GuildBuild = 230027,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildBuild", Value = 230028)]
		ID_S2C_GuildBuild = 230028,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildLoadApplyList", Value = 230029)]
		ID_C2S_GuildLoadApplyList = 230029,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildLoadApplyList", Value = 230030)]
		ID_S2C_GuildLoadApplyList = 230030,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildDisposeApply", Value = 230031)]
		ID_C2S_GuildDisposeApply = 230031,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildDisposeApply", Value = 230032)]
		ID_S2C_GuildDisposeApply = 230032,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildSetApplyLevel", Value = 230033)]
		ID_C2S_GuildSetApplyLevel = 230033,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildSetApplyLevel", Value = 230034)]
		ID_S2C_GuildSetApplyLevel = 230034,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildSetApplyAuto", Value = 230035)]
		ID_C2S_GuildSetApplyAuto = 230035,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildSetApplyAuto", Value = 230036)]
		ID_S2C_GuildSetApplyAuto = 230036,
		
		/// <summary>
		/// GuildImpeach at 231035 and 231036 is SetApplyAuto's pair, 230035 and 230036, plus 1000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildImpeach", Value=231035)]
		ID_C2S_GuildImpeach = 231035,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildImpeach", Value=231036)]
		ID_S2C_GuildImpeach = 231036,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildLoadDemandCardPanel", Value = 230037)]
		ID_C2S_GuildLoadDemandCardPanel = 230037,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildLoadDemandCardPanel", Value = 230038)]
		ID_S2C_GuildLoadDemandCardPanel = 230038,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildLoadCardlog", Value = 230039)]
		ID_C2S_GuildLoadCardlog = 230039,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildLoadCardlog", Value = 230040)]
		ID_S2C_GuildLoadCardlog = 230040,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildDemandCard", Value = 230041)]
		ID_C2S_GuildDemandCard = 230041,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildDemandCard", Value = 230042)]
		ID_S2C_GuildDemandCard = 230042,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildGiveCard", Value = 230043)]
		ID_C2S_GuildGiveCard = 230043,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildGiveCard", Value = 230044)]
		ID_S2C_GuildGiveCard = 230044,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildGetCard", Value=230045)]
		ID_C2S_GuildGetCard = 230045,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildGetCard", Value=230046)]
		ID_S2C_GuildGetCard = 230046,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildCall", Value = 230047)]
		ID_C2S_GuildCall = 230047,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildCall", Value = 230048)]
		ID_S2C_GuildCall = 230048,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildEnchantment", Value = 230049)]
		ID_C2S_GuildEnchantment = 230049,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildEnchantment", Value = 230050)]
		ID_S2C_GuildEnchantment = 230050,

		/// <summary>
		/// GuildTransAdmin at 230051 and 230052 holds the highest values in the 230000s.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildTransAdmin", Value=230051)]
		ID_C2S_GuildTransAdmin = 230051,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildTransAdmin", Value=230052)]
		ID_S2C_GuildTransAdmin = 230052,
		
		/// <summary>
		/// GuildWar pairs run from 240001 to 240030. Further entries sit at 240125, 240126 and
		/// 240131 to 240137.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarRewardPannel", Value = 240001)]
		ID_C2S_GuildWarRewardPannel = 240001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarRewardPannel", Value = 240002)]
		ID_S2C_GuildWarRewardPannel = 240002,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarGetReward", Value = 240003)]
		ID_C2S_GuildWarGetReward = 240003,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarGetReward", Value = 240004)]
		ID_S2C_GuildWarGetReward = 240004,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarViewClose", Value = 240005)]
		ID_C2S_GuildWarViewClose = 240005,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarViewClose", Value = 240006)]
		ID_S2C_GuildWarViewClose = 240006,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarViewOpen", Value = 240007)]
		ID_C2S_GuildWarViewOpen = 240007,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarViewOpen", Value = 240008)]
		ID_S2C_GuildWarViewOpen = 240008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarApply", Value=240009)]
		ID_C2S_GuildWarApply = 240009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarApply", Value=240010)]
		ID_S2C_GuildWarApply = 240010,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarGetTeamFightInfo", Value = 240011)]
		ID_C2S_GuildWarGetTeamFightInfo = 240011,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarGetTeamFightInfo", Value = 240012)]
		ID_S2C_GuildWarGetTeamFightInfo = 240012,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarGroupChange", Value=240013)]
		ID_C2S_GuildWarGroupChange = 240013,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarGroupChange", Value=240014)]
		ID_S2C_GuildWarGroupChange = 240014,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarCallShadow", Value=240015)]
		ID_C2S_GuildWarCallShadow = 240015,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarCallShadow", Value=240016)]
		ID_S2C_GuildWarCallShadow = 240016,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarLoadRank", Value = 240017)]
		ID_C2S_GuildWarLoadRank = 240017,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarLoadRank", Value = 240018)]
		ID_S2C_GuildWarLoadRank = 240018,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarLoadMyRank", Value = 240019)]
		ID_C2S_GuildWarLoadMyRank = 240019,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarLoadMyRank", Value = 240020)]
		ID_S2C_GuildWarLoadMyRank = 240020,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarGetCityDetail", Value=240021)]
		ID_C2S_GuildWarGetCityDetail = 240021,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarGetCityDetail", Value = 240022)]
		ID_S2C_GuildWarGetCityDetail = 240022,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarGo", Value=240023)]
		ID_C2S_GuildWarGo = 240023,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarGo", Value = 240024)]
		ID_S2C_GuildWarGo = 240024,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarCityAidDetail", Value=240025)]
		ID_C2S_GuildWarCityAidDetail = 240025,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarCityAidDetail", Value=240026)]
		ID_S2C_GuildWarCityAidDetail = 240026,
		
		/// <summary>
		/// CityFightDetail at 240125 and 240126 is CityAidDetail's pair, 240025 and 240026, plus
		/// 100, and is declared right after it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarCityFightDetail", Value=240125)]
		ID_C2S_GuildWarCityFightDetail = 240125,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarCityFightDetail", Value=240126)]
		ID_S2C_GuildWarCityFightDetail = 240126,
		
		/// <summary>
		/// GatherCD returns to the base run at 240027 and 240028, followed by GetDayReward at
		/// 240029 and 240030.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_GuildWarGatherCD", Value = 240027)]
		ID_C2S_GuildWarGatherCD = 240027,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_GuildWarGatherCD", Value = 240028)]
		ID_S2C_GuildWarGatherCD = 240028,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_GuildWarGetDayReward", Value=240029)]
		ID_C2S_GuildWarGetDayReward = 240029,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarGetDayReward", Value=240030)]
		ID_S2C_GuildWarGetDayReward = 240030,
		
		/// <summary>
		/// Seven S2C pushes take 240131 to 240137. They have no C2S partners, their values are both
		/// odd and even, and all lie above CityFightDetail's 240126.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarPushStart", Value=240131)]
		ID_S2C_GuildWarPushStart = 240131,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarPushTeamInfo", Value=240132)]
		ID_S2C_GuildWarPushTeamInfo = 240132,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarPushCityChange", Value=240133)]
		ID_S2C_GuildWarPushCityChange = 240133,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarPushProduction", Value=240134)]
		ID_S2C_GuildWarPushProduction = 240134,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarPushTeamMorale", Value=240135)]
		ID_S2C_GuildWarPushTeamMorale = 240135,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarPushWarValue", Value=240136)]
		ID_S2C_GuildWarPushWarValue = 240136,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_GuildWarPushWarState", Value=240137)]
		ID_S2C_GuildWarPushWarState = 240137,
		 
		/// <summary>
		/// Msg has three pairs from 250001 to 250006: Load, ReadAll and OperateOne.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_MsgLoad", Value = 250001)]
		ID_C2S_MsgLoad = 250001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_MsgLoad", Value = 250002)]
		ID_S2C_MsgLoad = 250002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_MsgReadAll", Value=250003)]
		ID_C2S_MsgReadAll = 250003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_MsgReadAll", Value=250004)]
		ID_S2C_MsgReadAll = 250004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_MsgOperateOne", Value=250005)]
		ID_C2S_MsgOperateOne = 250005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_MsgOperateOne", Value=250006)]
		ID_S2C_MsgOperateOne = 250006,
		
		/// <summary>
		/// MsgNewAdd is an S2C push at the odd value 250007, with no C2S entry of that name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_MsgNewAdd", Value=250007)]
		ID_S2C_MsgNewAdd = 250007,
		
		/// <summary>
		/// ChatSay uses 260001 and 260002. PushChatSay takes the next value, 260003, as an S2C
		/// entry with no partner.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_ChatSay", Value = 260001)]
		ID_C2S_ChatSay = 260001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_ChatSay", Value = 260002)]
		ID_S2C_ChatSay = 260002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_PushChatSay", Value=260003)]
		ID_S2C_PushChatSay = 260003,
	
		/// <summary>
		/// Fashion holds the Buy, Change and Load pairs from 270001 to 270006. The blank lines
		/// between them change nothing.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_FashionBuy", Value=270001)]
		ID_C2S_FashionBuy = 270001,

		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_FashionBuy", Value=270002)]
		ID_S2C_FashionBuy = 270002,
		

		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_FashionChange", Value=270003)]
		ID_C2S_FashionChange = 270003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_FashionChange", Value=270004)]
		ID_S2C_FashionChange = 270004,

		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_FashionLoad", Value=270005)]
		ID_C2S_FashionLoad = 270005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_FashionLoad", Value=270006)]
		ID_S2C_FashionLoad = 270006,
		
		/// <summary>
		/// Horse at 280001 to 280006 has no numeric link to FightUseHorse at 200017 or
		/// FightClearHorse at 20019, though they share the word Horse.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_HorseLevelUp", Value=280001)]
		ID_C2S_HorseLevelUp = 280001,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HorseLevelUp", Value=280002)]
		ID_S2C_HorseLevelUp = 280002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_HorseAdvanceOne", Value=280003)]
		ID_C2S_HorseAdvanceOne = 280003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HorseAdvanceOne", Value=280004)]
		ID_S2C_HorseAdvanceOne = 280004,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_HorseBuyAdvanceStone", Value=280005)]
		ID_C2S_HorseBuyAdvanceStone = 280005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_HorseBuyAdvanceStone", Value=280006)]
		ID_S2C_HorseBuyAdvanceStone = 280006,
		
		
		/// <summary>
		/// Weapon holds six pairs from 290001 to 290012, the highest range in the enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ID_C2S_WeaponBatchRefine", Value = 290001)]
		ID_C2S_WeaponBatchRefine = 290001,
		
		[global::ProtoBuf.ProtoEnum(Name = @"ID_S2C_WeaponBatchRefine", Value = 290002)]
		ID_S2C_WeaponBatchRefine = 290002,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_WeaponBatchTransRefine", Value=290003)]
		ID_C2S_WeaponBatchTransRefine = 290003,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_WeaponBatchTransRefine", Value=290004)]
		ID_S2C_WeaponBatchTransRefine = 290004,

		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_WeaponAdvanceOne", Value=290005)]
		ID_C2S_WeaponAdvanceOne = 290005,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_WeaponAdvanceOne", Value=290006)]
		ID_S2C_WeaponAdvanceOne = 290006,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_WeaponBuyAdvanceStone", Value=290007)]
		ID_C2S_WeaponBuyAdvanceStone = 290007,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_WeaponBuyAdvanceStone", Value=290008)]
		ID_S2C_WeaponBuyAdvanceStone = 290008,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_WeaponTaskGetReward", Value=290009)]
		ID_C2S_WeaponTaskGetReward = 290009,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_WeaponTaskGetReward", Value=290010)]
		ID_S2C_WeaponTaskGetReward = 290010,
		
		/// <summary>
		/// WeaponTaskSubmitStatus is the last member and has no trailing comma. Appending another
		/// member needs a comma after 290012, and its value must avoid every number already used.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_WeaponTaskSubmitStatus", Value=290011)]
		ID_C2S_WeaponTaskSubmitStatus = 290011,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ID_S2C_WeaponTaskSubmitStatus", Value=290012)]
		ID_S2C_WeaponTaskSubmitStatus = 290012	
	}
			
}
