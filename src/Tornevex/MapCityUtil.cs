/*
 * Drives one city marker on the guild war map. For an ordinary city it shows an image colored by
 * the owning guild, and for a main city the owning guild's name and flag. It also toggles a red
 * dot and runs or stops a pulsing highlight on a flash dot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class MapCityUtil : MonoBehaviour
    {
        private bool isShowRed;

        /// <summary>
        /// Shown as the name text of an ordinary city as it stands, without a language lookup.
        /// </summary>
        public string cityId = "A01";
        public GuildWarMap_info guildWarMapInfo;
        private GameObject img_flashDot;

        /// <summary>
        /// The image path joins the map folder, the city's prefix_img and the guild's color. For
        /// example, prefix "c_" and color "red" give "UGUI/UI/GuildWar/map/c_red". A null info
        /// leaves the marker as it was.
        /// </summary>
        public void SetNormalCitySimpleInfo(cs.GuildWarCitySimpleInfo citySimpleInfo)
        {
            if(citySimpleInfo!= null)
            {
                string color = Singleton<GuildWarData>.Instance.GetArmyCityColorByGuildId(citySimpleInfo.guild_id);
                UIPanel.SetImage(this.gameObject, "Img_City", "UGUI/UI/GuildWar/map/" + guildWarMapInfo.prefix_img + color);
                UIPanel.SetTextValue(this.gameObject, "Text_CityName", cityId);
            }
        }

        public void SetMainCitySimpleInfo(cs.GuildWarMainCitySimpleInfo citySimpleInfo)
        {
            if (citySimpleInfo != null)
            {
                UIPanel.SetTextValue(this.gameObject, "Text_CityName", Singleton<LangData>.Instance.GetServerLang(citySimpleInfo.guild_name));
                string guild_flag = "UGUI/UI/Guild/flag/guild_" + citySimpleInfo.guild_flag;
                UIPanel.SetImage(this.gameObject, "Img_GuildFlag", guild_flag);
            }
        }

        /// <summary>
        /// Both branches look up the same child, so this is the same as setting Img_Reddot active
        /// to isShow.
        /// </summary>
        public void showRedDot(bool isShow)
        {
            if (isShow)
            {
                UIPanel.FindObject(this.gameObject, "Img_Reddot").SetActive(true);
            }
            else
            {
                UIPanel.FindObject(this.gameObject, "Img_Reddot").SetActive(false);
            }
        }

        /// <summary>
        /// Each call resets the dot to scale 0.1. A tween starts only when none is running, so
        /// repeated calls do not stack tweens. The dot grows to 2 in one second, shrinks back, and
        /// repeat -1 loops this without end.
        /// </summary>
        public void ShowHighLightAni()
        {
            this.img_flashDot = UIPanel.FindObject(this.gameObject, "Img_FlashDot").gameObject;
            this.img_flashDot.SetActive(true);
            this.img_flashDot.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            if (!LeanTween.isTweening(this.img_flashDot))
            {
                LeanTween.scale(this.img_flashDot.gameObject, new Vector3(2f, 2f, 2f), 1f).setLoopPingPong().setRepeat(-1);
            }
        }

        /// <summary>
        /// Hides the dot and cancels its tween, so the next ShowHighLightAni starts a fresh loop.
        /// </summary>
        public void StopHighLightAni()
        {
            this.img_flashDot = UIPanel.FindObject(this.gameObject, "Img_FlashDot").gameObject;
            this.img_flashDot.SetActive(false);
            LeanTween.cancel(this.img_flashDot);
        }
    }
}
