/*
 * Protobuf enum of leaderboard kinds numbered 1 to 4 without gaps. No member is 0, so a default
 * value selects no leaderboard.
 */
namespace cs{
    [global::ProtoBuf.ProtoContract(Name = @"EM_RankType")]
    public enum EM_RankType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"LEVEL_RANK", Value = 1)]
        LEVEL_RANK = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"ARENA_RANK", Value = 2)]
        ARENA_RANK = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"GUILD_RANK", Value = 3)]
        GUILD_RANK = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"DEFEND_RANK", Value = 4)]
        DEFEND_RANK = 4
    }
}
