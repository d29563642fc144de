/*
 * Component for one main team slot. With teamSimpleInfo set, it shows the card icon, fight value
 * and morale and passes the data to a nested UnitTeamIconUtil. With null, it shows the empty icon
 * and zeros. RefreshCDTime passes the per-second tick on to that nested component, and SetSelect
 * turns the selection frame on or off.
 */
using UnityEngine;

using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UnitMainTeamUtil : MonoBehaviour
    {
        public GuildWarTeamSimpleInfo teamSimpleInfo;


        bool isSelect = false;

        UnitTeamIconUtil unitTeamIconUtil;

        public void UpdateInfo()
        {
            if (teamSimpleInfo != null)
            {
                UIPanel.FindObject(gameObject, "Unit_Icon_Empty").SetActive(false);
                UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon").SetActive(true);

                SetPower(teamSimpleInfo.fight_value);

                SetMorale(teamSimpleInfo.morale);




                if (unitTeamIconUtil == null)
                {
                    // Created only on the first filled update. A slot that has only been empty
                    // keeps it null, which RefreshCDTime checks.
                    unitTeamIconUtil = UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon").AddComponent<UnitTeamIconUtil>();
                }

                unitTeamIconUtil.teamSimpleInfo = teamSimpleInfo;
                unitTeamIconUtil.UpdateInfo();

            }
            else
            {
                UIPanel.FindObject(gameObject, "Unit_Icon_Empty").SetActive(true);
                UIPanel.FindObject(gameObject, "Unit_GuildWarCardIcon").SetActive(false);

                SetPower(0);

                // A morale of 0 still goes through GetMoraleText, so the empty slot shows whatever
                // text that returns for 0.
                SetMorale(0);




            }
        }

        public void RefreshCDTime()
        {
            // Unity's bool conversion also counts a destroyed component as false, so the tick is
            // skipped in that case too.
            if (unitTeamIconUtil)
            {
                unitTeamIconUtil.RefreshCDTime();
            }
        }

        public void SetMorale(int morale)
        {


            //士气
            string moraleText = Singleton<GuildWarData>.Instance.GetMoraleText(morale);
            // The label path here is Tex_Morale, not Text_Morale as in the city rows.
            UIPanel.SetTextValue(gameObject, "Tex_Morale", moraleText);

        }

        public void SetPower(int power)
        {
            UIPanel.SetTextValue(gameObject, "Tex_Power", power);
        }

        public void SetSelect(bool isSelect)
        {
            if (isSelect)
            {
                UIPanel.FindObject(gameObject, "Img_Select").SetActive(true);
            }
            else
            {
                UIPanel.FindObject(gameObject, "Img_Select").SetActive(false);
            }
        }
    }
}
