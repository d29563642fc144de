/*
 * Rewrites player names inside incoming messages in place through LangData.GetServerLang, so later
 * readers of the same message object see the converted name.
 */
namespace Tornevex
{
    public class LocalizationHandler : HandlerBase
    {
        public void on_S2C_RankLoadPlayerInfo(cs.S2C_RankLoadPlayerInfo data)
        {
            data.player_info.name = Singleton<LangData>.Instance.GetServerLang(data.player_info.name);
        }

        public void on_S2C_ArenaLoadPlayerInfo(cs.S2C_ArenaLoadPlayerInfo data)
        {
            data.player_info.name = Singleton<LangData>.Instance.GetServerLang(data.player_info.name);
        }

        public void on_S2C_CardFightReplay(cs.S2C_CardFightReplay data)
        {
            // A replay carries two names, and both the attacker's and the defender's are
            // converted.
            data.fightLogDetailInfo.attackerRoleInfo.playerInfo.name = Singleton<LangData>.Instance.GetServerLang(data.fightLogDetailInfo.attackerRoleInfo.playerInfo.name);
            data.fightLogDetailInfo.defenderRoleInfo.playerInfo.name = Singleton<LangData>.Instance.GetServerLang(data.fightLogDetailInfo.defenderRoleInfo.playerInfo.name);
        }
    }
}
