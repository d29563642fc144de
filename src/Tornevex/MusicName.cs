namespace Tornevex
{
    /// <summary>
    /// 背景音乐名
    /// </summary>
    public enum MusicName
    {
        bgm_login,
        bgm_normal,
        bgm_fight_boss,
        bgm_fight_suprise,
        bgm_fight_td,
        bgm_fight_pvp,
    }
}
