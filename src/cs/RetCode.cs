/*
 * Defines the result codes a server operation can return, as a protobuf-serializable enum. Each
 * member carries a ProtoEnum attribute whose Name and Value repeat the member's own name and
 * constant, so the schema name and the number used on the wire match the C# member. Codes fall
 * into numeric blocks by feature area, so a code's range shows which area produced it.
 */
using ProtoBuf;

namespace cs
{
    /// <summary>
    /// The contract Name fixes the enum's schema name, so renaming the C# type does not change what
    /// protobuf-net reports for it.
    /// </summary>
    [ProtoContract(Name = "RetCode")]
    public enum RetCode
    {
        /// <summary>
        /// The attribute writes 9999 in decimal while the member uses hex. Both equal 0x270f, the
        /// top of the 0x270b–0x270f block (9995–9999) of login, session and version failures.
        /// </summary>
        [ProtoEnum(Name = "RET_ERROR", Value = 9999)]
        RET_ERROR = 0x270f,
        [ProtoEnum(Name = "RET_LOGIN_IN_BLACKLIST", Value = 0x270e)]
        RET_LOGIN_IN_BLACKLIST = 0x270e,
        [ProtoEnum(Name = "RET_LOGIN_IN_ELSE_WHERE", Value = 0x270d)]
        RET_LOGIN_IN_ELSE_WHERE = 0x270d,
        [ProtoEnum(Name = "RET_SYSTEM_TIME_OUT_SYNC", Value = 0x270c)]
        RET_SYSTEM_TIME_OUT_SYNC = 0x270c,
        [ProtoEnum(Name = "RET_VERSION_TOO_LOW", Value = 0x270b)]
        RET_VERSION_TOO_LOW = 0x270b,
        /// <summary>
        /// RET_OK is the only member equal to zero, so default(RetCode) and an uninitialized field
        /// of this type read as success.
        /// </summary>
        [ProtoEnum(Name = "RET_OK", Value = 0)]
        RET_OK = 0,
        /// <summary>
        /// The account and token codes run downward from 0x63 (99) to 0x5d (93). New codes in this
        /// block would continue below 0x5d.
        /// </summary>
        [ProtoEnum(Name = "RET_PARAM_MISS", Value = 0x63)]
        RET_PARAM_MISS = 0x63,
        [ProtoEnum(Name = "RET_NO_PATH", Value = 0x62)]
        RET_NO_PATH = 0x62,
        [ProtoEnum(Name = "RET_ACCOUNT_NOT_EXIST", Value = 0x61)]
        RET_ACCOUNT_NOT_EXIST = 0x61,
        [ProtoEnum(Name = "RET_PWD_ERROR", Value = 0x60)]
        RET_PWD_ERROR = 0x60,
        [ProtoEnum(Name = "RET_ACCOUNT_EXIST", Value = 0x5f)]
        RET_ACCOUNT_EXIST = 0x5f,
        [ProtoEnum(Name = "RET_TOKEN_EXPIRED", Value = 0x5e)]
        RET_TOKEN_EXPIRED = 0x5e,
        [ProtoEnum(Name = "RET_TOKEN_VERIFY_FAIL", Value = 0x5d)]
        RET_TOKEN_VERIFY_FAIL = 0x5d,
        /// <summary>
        /// The player block starts at 0x44d (1101). In every entry the ProtoEnum Value and the
        /// member constant are the same number, so change both together or the two will disagree.
        /// </summary>
        [ProtoEnum(Name = "RET_PLAYER_REBORN_NOT_ENOUGH_COUNT", Value = 0x44d)]
        RET_PLAYER_REBORN_NOT_ENOUGH_COUNT = 0x44d,
        [ProtoEnum(Name = "RET_PLAYER_NAME_TOO_SHORT", Value = 0x44e)]
        RET_PLAYER_NAME_TOO_SHORT = 0x44e,
        [ProtoEnum(Name = "RET_PLAYER_NAME_TOO_LONG", Value = 0x44f)]
        RET_PLAYER_NAME_TOO_LONG = 0x44f,
        [ProtoEnum(Name = "RET_PLAYER_NAME_INVAID", Value = 0x450)]
        RET_PLAYER_NAME_INVAID = 0x450,
        [ProtoEnum(Name = "RET_PLAYER_NAME_EXIST", Value = 0x451)]
        RET_PLAYER_NAME_EXIST = 0x451,
        [ProtoEnum(Name = "RET_MONEY_NOT_ENOUGH", Value = 0x452)]
        RET_MONEY_NOT_ENOUGH = 0x452,
        [ProtoEnum(Name = "RET_SOUL_NOT_ENOUGH", Value = 0x453)]
        RET_SOUL_NOT_ENOUGH = 0x453,
        [ProtoEnum(Name = "RET_CHALLENGE_TIMES_NOT_ENOUGH", Value = 0x454)]
        RET_CHALLENGE_TIMES_NOT_ENOUGH = 0x454,
        [ProtoEnum(Name = "RET_MONEY_CHARGE_NOT_ENOUGH", Value = 0x455)]
        RET_MONEY_CHARGE_NOT_ENOUGH = 0x455,
        [ProtoEnum(Name = "RET_MOENY_CONSUME_NOT_ENOUGH", Value = 0x456)]
        RET_MOENY_CONSUME_NOT_ENOUGH = 0x456,
        /// <summary>
        /// The sequence skips from 0x456 (1110) to 0x45b (1115), leaving 0x457–0x45a unassigned in
        /// this enum.
        /// </summary>
        [ProtoEnum(Name = "RET_TEXT_HAS_INVAD_WORD", Value = 0x45b)]
        RET_TEXT_HAS_INVAD_WORD = 0x45b,
        [ProtoEnum(Name = "RET_TEXT_TOO_LONG", Value = 0x45c)]
        RET_TEXT_TOO_LONG = 0x45c,
        [ProtoEnum(Name = "RET_PLAYER_COUPONCODE_INVAID", Value = 0x45d)]
        RET_PLAYER_COUPONCODE_INVAID = 0x45d,
        [ProtoEnum(Name = "RET_PLAYER_COUPONCODE_COUNT_NOT_ENOUGH", Value = 0x45e)]
        RET_PLAYER_COUPONCODE_COUNT_NOT_ENOUGH = 0x45e,
        [ProtoEnum(Name = "RET_REWARD_ALREADY_CLAIM", Value = 0x45f)]
        RET_REWARD_ALREADY_CLAIM = 0x45f,
        /// <summary>
        /// A block holding one code at 0x835 (2101). The following areas each start on a hundred:
        /// 2201 mine, 2301 arena, 2401 guild.
        /// </summary>
        [ProtoEnum(Name = "RET_COUPONCODE_DONT_EXIST", Value = 0x835)]
        RET_COUPONCODE_DONT_EXIST = 0x835,
        /// <summary>
        /// Mine codes are 0x899 (2201) and 0x89a (2202).
        /// </summary>
        [ProtoEnum(Name = "RET_MINE_COUNT_NOT_ENOUGH", Value = 0x899)]
        RET_MINE_COUNT_NOT_ENOUGH = 0x899,
        [ProtoEnum(Name = "RET_MINE_OCCUPIED_ALREADY", Value = 0x89a)]
        RET_MINE_OCCUPIED_ALREADY = 0x89a,
        [ProtoEnum(Name = "RET_ARENA_TARGET_INFO_CHANGE", Value = 0x8fd)]
        RET_ARENA_TARGET_INFO_CHANGE = 0x8fd,
        /// <summary>
        /// Guild codes run without gaps from 0x961 (2401) to 0x96b (2411).
        /// </summary>
        [ProtoEnum(Name = "RET_GUILD_NOT_EXIST", Value = 0x961)]
        RET_GUILD_NOT_EXIST = 0x961,
        [ProtoEnum(Name = "RET_GUILD_CAN_NOT_DISMISS_BY_WAR", Value = 0x962)]
        RET_GUILD_CAN_NOT_DISMISS_BY_WAR = 0x962,
        [ProtoEnum(Name = "RET_GUILD_SIGN_NEW_MEMBER_SECOND_DAY", Value = 0x963)]
        RET_GUILD_SIGN_NEW_MEMBER_SECOND_DAY = 0x963,
        [ProtoEnum(Name = "RET_GUILD_APPLY_EXIST", Value = 0x964)]
        RET_GUILD_APPLY_EXIST = 0x964,
        [ProtoEnum(Name = "RET_GUILD_APPLY_MAX_LEVEL_NOT_ENOUGH", Value = 0x965)]
        RET_GUILD_APPLY_MAX_LEVEL_NOT_ENOUGH = 0x965,
        [ProtoEnum(Name = "RET_GUILD_APPOINT_VICE_ADMIN_COUNT_MAX", Value = 0x966)]
        RET_GUILD_APPOINT_VICE_ADMIN_COUNT_MAX = 0x966,
        [ProtoEnum(Name = "RET_NAME_NOT_EXIST", Value = 0x967)]
        RET_NAME_NOT_EXIST = 0x967,
        [ProtoEnum(Name = "RET_GUILD_CARD_SEND_CANT_SEND_SELF", Value = 0x968)]
        RET_GUILD_CARD_SEND_CANT_SEND_SELF = 0x968,
        [ProtoEnum(Name = "RET_GUILD_CARD_SEND_COUNT_NOT_ENOUGH", Value = 0x969)]
        RET_GUILD_CARD_SEND_COUNT_NOT_ENOUGH = 0x969,
        [ProtoEnum(Name = "RET_GUILD_WARPATH_TIME_NOT_YET", Value = 0x96a)]
        RET_GUILD_WARPATH_TIME_NOT_YET = 0x96a,
        [ProtoEnum(Name = "RET_GUILD_MEMBER_COUNT_MAX", Value = 0x96b)]
        RET_GUILD_MEMBER_COUNT_MAX = 0x96b,
        /// <summary>
        /// A second run starts at 0x993 (2451) and ends at 0x996 (2454), 40 above the end of the
        /// guild run.
        /// </summary>
        [ProtoEnum(Name = "RET_GUILD_WAR_CANT_CLAIM_REWARD", Value = 0x993)]
        RET_GUILD_WAR_CANT_CLAIM_REWARD = 0x993,
        [ProtoEnum(Name = "RET_GUILD_WAR_CALL_SHADOW_MAX", Value = 0x994)]
        RET_GUILD_WAR_CALL_SHADOW_MAX = 0x994,
        [ProtoEnum(Name = "RET_ITEM_NOT_ENOUGH", Value = 0x995)]
        RET_ITEM_NOT_ENOUGH = 0x995,
        /// <summary>
        /// As the last member this one has no trailing comma, so appending a member requires adding
        /// one here.
        /// </summary>
        [ProtoEnum(Name = "RET_CD_TIME_NOT_YET", Value = 0x996)]
        RET_CD_TIME_NOT_YET = 0x996
    }
}
