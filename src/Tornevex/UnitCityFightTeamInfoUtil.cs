/*
 * Component that fills a city-fight team row from the GuildWarTeamInfo set in teamInfo: player
 * name, fight value, morale text, guild flag image and main card icon. Callers set teamInfo and
 * then call UpdateInfo; when teamInfo is null, nothing changes.
 */
using cs;
using UnityEngine;


namespace Tornevex
{
    public class UnitCityFightTeamInfoUtil : MonoBehaviour
    {
        public GuildWarTeamInfo teamInfo;
        IconCardUtil iconCardUtil;

        public void UpdateInfo()
		{
            int status = 0;
            int card_id = 0;
            int card_level = 0;
            if(teamInfo==null)return;
			status= teamInfo.status;
			card_id=teamInfo.main_card_id;
            card_level = teamInfo.main_card_level;

            UIPanel.SetTextValue(gameObject, "Text_PlayerName", Singleton<LangData>.Instance.GetServerLang(teamInfo.player_name));

			UIPanel.SetTextValue(gameObject, "Text_Power", teamInfo.fight_value);

            //士气
            string moraleText = Singleton<GuildWarData>.Instance.GetMoraleText(teamInfo.morale);
            UIPanel.SetTextValue(gameObject, "Text_Morale", moraleText);

            //Panel_ArmyFlag
            string flagValue = Singleton<GuildWarData>.Instance.GetArmyFlagColorByGuildId(teamInfo.guild_id);
            // The flag sprite path is the GuildWar folder plus flag_army_ and the color string
            // that GuildWarData returns for the guild id.
            UIPanel.SetImage(gameObject, "Img_ArmyFlag", "UGUI/UI/GuildWar/flag_army_"+ flagValue);


            if (iconCardUtil == null)
            {
                // IconCardUtil is added to the card icon object once, with its check state turned
                // off, and is reused on later updates.
                iconCardUtil = UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon/Container_CardIcon/Icon_Card").AddComponent<IconCardUtil>();
                iconCardUtil.SetCheck(false);

            }

            iconCardUtil.cardId = card_id;
            iconCardUtil.SetLevel(card_level);
            iconCardUtil.SetIcon(card_id);
        }
    }
}
