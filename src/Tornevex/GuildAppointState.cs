namespace Tornevex
{
    // C2S_GuildAppoint.state: 任命 / 取消任命副盟主
    public enum GuildAppointState
    {
        Appoint_Apply = 1,
        Appoint_Cancel = 2
    }
}
