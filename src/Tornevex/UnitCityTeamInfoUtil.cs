/*
 * Component that fills a city team row from the GuildWarTeamInfo in teamInfo: name, fight value,
 * morale, flag, team-type badge, nested card icon, countdown and status icon. UpdateInfo reads the
 * team once and works out arriveLeftTime from the server time. RefreshCDTime can then be called
 * once per second to count that value down without new data. SetStatus picks the status sprite
 * from the EM_GuildWarTeamStatus value.
 */
using cs;
using UnityEngine;


namespace Tornevex
{
    public class UnitCityTeamInfoUtil : MonoBehaviour
    {
        public GuildWarTeamInfo teamInfo;

        UnitTeamIconUtil unitTeamIconUtil;

        /// <summary>
        /// Seconds until arrival, taken at the last UpdateInfo and lowered by one on each
        /// RefreshCDTime call while it is above 0.
        /// </summary>
        int arriveLeftTime = 0;

        public void UpdateInfo()
        {
            int status = 0;
            arriveLeftTime = 0;
            int card_id = 0;
            int card_level = 0;
            if (teamInfo == null) return;
            status = teamInfo.status;
            // Example: an arrive_time of 1000 with a server time of 940 gives 60. An arrival time
            // already past gives 0 or less, which RefreshCDTime treats as no countdown.
            arriveLeftTime = teamInfo.arrive_time - Singleton<TimeUtils>.Instance.serverTime;
            card_id = teamInfo.main_card_id;
            card_level = teamInfo.main_card_level;

            UIPanel.SetTextValue(gameObject, "Text_PlayerName", Singleton<LangData>.Instance.GetServerLang(teamInfo.player_name));

            UIPanel.SetTextValue(gameObject, "Text_Power", teamInfo.fight_value);

            //士气
            string moraleText = Singleton<GuildWarData>.Instance.GetMoraleText(teamInfo.morale);
            UIPanel.SetTextValue(gameObject, "Text_Morale", moraleText);


            //Panel_ArmyFlag
            string flagValue = Singleton<GuildWarData>.Instance.GetArmyFlagColorByGuildId(teamInfo.guild_id);
            UIPanel.SetImage(gameObject, "Img_ArmyFlag", "UGUI/UI/GuildWar/flag_army_"+ flagValue);


            //处理阴影效果
            UIPanel.FindObject(gameObject, "Panel_Ico_Shadow").SetActive(false);
            UIPanel.FindObject(gameObject, "Panel_Ico_AI").SetActive(false);
            if (teamInfo.team_type == 3) //驻防军
            {
                UIPanel.FindObject(gameObject, "Panel_Ico_AI").SetActive(true);
            }
            if (teamInfo.team_type == 2)
            {
                UIPanel.FindObject(gameObject, "Panel_Ico_Shadow").SetActive(true);
            }
        

            if (unitTeamIconUtil == null)
            {
                unitTeamIconUtil = UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon").AddComponent<UnitTeamIconUtil>();
            }

            // The nested UnitTeamIconUtil reads the same team data and works out its own
            // countdown.
            unitTeamIconUtil.teamInfo = teamInfo;
            unitTeamIconUtil.UpdateInfo();

            // RefreshCDTime runs here so the time label is right at once, not only on the next
            // tick.
            RefreshCDTime();
            SetStatus(status);
        }

        public void RefreshCDTime()
        {
            // The countdown takes priority. A team with status 7 and no time left shows the
            // arrived text, and every other case hides the time panel. That branch reads
            // teamInfo.status, so teamInfo must be set.
            if (arriveLeftTime > 0)
            {
                UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon/Img_Bg_Time").SetActive(true);
             
                string time = GameUtils.Sec2One(arriveLeftTime);

                UIPanel.SetTextValue(gameObject, "Unit_GuildWarCardIcon/Img_Bg_Time/Text_Time", time);
           
                // The value is lowered after it is shown, so 60 displays now and 59 on the next
                // call.
                arriveLeftTime--;
            }

            else if (teamInfo.status == 7)
            {
                UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon/Img_Bg_Time").SetActive(true);
                string time = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Time_Arrive");
                UIPanel.SetTextValue(gameObject, "Unit_GuildWarCardIcon/Img_Bg_Time/Text_Time", time);

            }
            else
            {
                UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon/Img_Bg_Time").SetActive(false);
            }
            
        }

        //GuildWarTeamStatus_Alive = 1,   //空闲
        //GuildWarTeamStatus_Dead = 2,    //死亡
        //GuildWarTeamStatus_Move = 3,    //移动中
        //GuildWarTeamStatus_Fight = 4,   //战斗中
        //GuildWarTeamStatus_Free = 5,    //空闲
        //GuildWarTeamStatus_Waiting = 6,  //等待
        //GuildWarTeamStatus_Arrive = 7,  //行军到达
        public void SetStatus(int status)
        {
            string asset = string.Empty;

            // Move and Fight share the fight icon, and Arrive uses the move icon. Alive and
            // unknown values give no asset, so the early return leaves the current image in place.
            switch (status)
            {
                case (int)EM_GuildWarTeamStatus.Free:
                    asset = "ico_status_free";
                    break;
                case (int)EM_GuildWarTeamStatus.Dead:
                    asset = "ico_status_dead";
                    break;
                case (int)EM_GuildWarTeamStatus.Arrive:
                    asset = "ico_status_move";
                    break;
              
                case (int)EM_GuildWarTeamStatus.Move:
                    asset = "ico_status_fight";
                    break;
                case (int)EM_GuildWarTeamStatus.Fight:
                    asset = "ico_status_fight";
                    break;
                case (int)EM_GuildWarTeamStatus.Waiting:
                    asset = "ico_status_waiting";
                    break;
                default:
                    asset = string.Empty;
                    break;
            }

            if(asset.Equals(string.Empty))
            {
                return;
            }

            string basePath = "UGUI/UI/GuildWar/";
            UIPanel.SetImage(gameObject, "Unit_GuildWarCardIcon/Img_Status", basePath + asset);


        }
    }
}
