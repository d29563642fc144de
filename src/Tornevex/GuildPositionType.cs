namespace Tornevex
{
    // 战盟职位, 与 GuildMemberInfo.position 一致
    public enum GuildPositionType
    {
        GUILD_POSITION_ADMIN = 1,
        GUILD_POSITION_VICE_ADMIN = 2,
        GUILD_POSITION_MENBER = 3
    }
}
