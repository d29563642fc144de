namespace Tornevex
{
    // 战盟详情界面的查看身份
    public enum GuildDetailType
    {
        TYPE_GUEST,
        TYPE_JOIN,
        TYPE_ADMIN,
        TYPE_VICE_ADMIN,
        TYPE_MEMBER
    }
}
