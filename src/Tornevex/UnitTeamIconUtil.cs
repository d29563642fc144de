/*
 * Card icon for a guild war team, fed either a GuildWarTeamSimpleInfo or a GuildWarTeamInfo;
 * UpdateInfo uses teamSimpleInfo when both are set. It works out the status, the arrival and
 * rebuild countdowns and the main card, sets up an IconCardUtil, draws the status sprite and grays
 * the card when the team is dead. RefreshCDTime shows and counts down the arrival time for
 * arriving teams or the rebuild time for dead ones. Callers tick it once per second after
 * UpdateInfo.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UnitTeamIconUtil : MonoBehaviour
    {
        public GuildWarTeamSimpleInfo teamSimpleInfo;

        public GuildWarTeamInfo teamInfo;

        /// <summary>
        /// Seconds left until arrival and until rebuild. Each is lowered by one per RefreshCDTime
        /// call while it is above 0.
        /// </summary>
        int arriveLeftTime = 0;
        int buildingLeftTime = 0;

        /// <summary>
        /// Status stored by UpdateInfo, so RefreshCDTime can choose a branch without reading the
        /// team data.
        /// </summary>
        int status = 0;

        public bool isShowTimeAlways = false;

        IconCardUtil iconCardUtil;

        public void UpdateInfo()
        {
            status = 0;
            arriveLeftTime = 0;
            int card_id = 0;
            int card_level = 0;
            if (teamSimpleInfo != null)
            {
                status = teamSimpleInfo.status;
                arriveLeftTime = teamSimpleInfo.arrive_time - Singleton<TimeUtils>.Instance.serverTime;

                // die_time gives the rebuild countdown; only the simple info carries it.
                buildingLeftTime = teamSimpleInfo.die_time - Singleton<TimeUtils>.Instance.serverTime;

                // An empty card list leaves the card id and level at 0. Otherwise the first card
                // in the list is the one shown.
                if (teamSimpleInfo.cardlist.Count > 0)
                {
                    card_id = teamSimpleInfo.cardlist[0].id;
                    card_level = teamSimpleInfo.cardlist[0].level;
                }

            }
            else if (teamInfo != null)
            {
                status = teamInfo.status;
                arriveLeftTime = teamInfo.arrive_time - Singleton<TimeUtils>.Instance.serverTime;

                card_id = teamInfo.main_card_id;
                card_level = teamInfo.main_card_level;
            }

            if (iconCardUtil == null)
            {
                // Added to Icon_Card once and reused. The check mark and talent display are turned
                // off when it is created.
                iconCardUtil = UIPanel.FindObject(gameObject, "Container_CardIcon/Icon_Card").AddComponent<IconCardUtil>();
                iconCardUtil.SetCheck(false);
                iconCardUtil.SetShowTalent(false);
            }

            iconCardUtil.cardId = card_id;
            iconCardUtil.SetLevel(card_level);
            // The level is set on the card and then hidden, so the icon shows no level label.
            iconCardUtil.HideLevel();

            RefreshCDTime();
            SetStatus(status);

            //是否死亡,灰度卡牌
            if (status == (int)EM_GuildWarTeamStatus.Dead)
            {
                // A dead team's card is grayed and any other status restores it, so a team that is
                // alive again does not stay gray.
                GameUtils.GrayObject(iconCardUtil.gameObject);
            }
            else
            {
                GameUtils.UnGrayObject(iconCardUtil.gameObject);
            }


        }

        public void RefreshCDTime()
        {
            //到达计时

            if (arriveLeftTime > 0 && status == (int)EM_GuildWarTeamStatus.Arrive)
            {
                UIPanel.FindObject(gameObject, "Img_Bg_Time").SetActive(true);
             
                string time = GameUtils.Sec2One(arriveLeftTime);

                UIPanel.SetTextValue(gameObject, "Img_Bg_Time/Text_Time", time);
           
                arriveLeftTime--;
            }
            else if (status == (int)EM_GuildWarTeamStatus.Arrive)
            {
                // With Arrive status and no time left, the label switches to the arrived text.
                string time = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Time_Arrive");
                UIPanel.SetTextValue(gameObject, "Img_Bg_Time/Text_Time", time);

            }
            else if (status == (int)EM_GuildWarTeamStatus.Dead)
            {
                UIPanel.FindObject(gameObject, "Img_Bg_Time").SetActive(true);

                string time = string.Empty;

                // A dead team shows the rebuild countdown while it is above 0, and the
                // waiting-for-rebuild text once it reaches 0.
                if (buildingLeftTime > 0)
                {
                    time = GameUtils.Sec2One(buildingLeftTime);

                    UIPanel.SetTextValue(gameObject, "Img_Bg_Time/Text_Time", time);

                    buildingLeftTime--;
                }
                else
                {
                    time = Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Time_Waiting_Rebuilding");
                }

                UIPanel.SetTextValue(gameObject, "Img_Bg_Time/Text_Time", time);

            }
            else
            {
                // Any other status hides the time panel.
                UIPanel.FindObject(gameObject, "Img_Bg_Time").SetActive(false);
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

            // Alive and Free share the free icon, Move and Fight share the fight icon, and Arrive
            // uses the move icon. Unknown values return without changing the image.
            switch (status)
            {
                case (int)EM_GuildWarTeamStatus.Free:
                    asset = "ico_status_free";
                    break;
                case (int)EM_GuildWarTeamStatus.Alive:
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

            if (asset.Equals(string.Empty))
            {
                return;
            }

            string basePath = "UGUI/UI/GuildWar/";
          
            UIPanel.SetImage(gameObject, "Img_Status", basePath + asset);
           

        }
    }
}
