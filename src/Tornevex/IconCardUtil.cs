/*
 * Draws one card icon (its picture, star row, level frame and quality badge) from the card config
 * tables and, optionally, from the player's own card data. Start reads the two public fields, so
 * cardId and isUseMyCardData must be set before Unity calls it; UICard.SetCardUnit sets both right
 * after AddComponent, which is early enough because Start only runs before the component's first
 * update. With isUseMyCardData on, the icon listens for EVT_CARD and redraws its level and talent
 * when the event carries its own cardId. SetLevel, SetTalent and the toggles can also be called
 * directly, as UICardGet does.
 */
using UnityEngine;

namespace Tornevex
{
    public class IconCardUtil: MonoBehaviour
    {
        public void Start()
        {
            // An id of 0 skips the config defaults, so only the icon set at the end of Start is
            // drawn.
            if (cardId != 0)
            {
                SetConfigData(cardId);
            }

            // The player's level and talent overwrite the config talent set just above.
            if (isUseMyCardData)
            {
                int level = Singleton<CardData>.Instance.GetLevel(cardId);
                int talent = Singleton<CardData>.Instance.GetTalent(cardId);
                SetLevel(level);
                SetTalent(talent);
                // The listener is registered against this gameObject; an EVT_CARD with a null
                // value or another card's id is ignored.
                Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_CARD, delegate(object value)
                {
                    if (value != null)
                    {
                        int id = (int) value;
                        if (cardId == id)
                        {
                            SetLevel(Singleton<CardData>.Instance.GetLevel(cardId));
                            SetTalent(Singleton<CardData>.Instance.GetTalent(cardId));
                        }
                    }
                });
            }

            Card_info cardInfo = Card_info.Get(cardId);
            SetIcon(cardInfo.icon);
        }

        public void SetConfigData(int cardId)
        {
            Card_info cardInfo = Card_info.Get(cardId);
            SetIcon(cardInfo.icon);
            SetTalent((int) cardInfo.e_talent);
        }

        /// <summary>
        /// The parameter hides the cardId field and leaves it unchanged; only the picture is looked
        /// up and drawn, through the string overload.
        /// </summary>
        public void SetIcon(int cardId)
        {
            Card_info cardInfo = Card_info.Get(cardId);
            SetIcon(cardInfo.icon);
        }

        public void SetIcon(string icon)
        {
            UIPanel.SetImage(gameObject, "imgIcon", icon);
        }

        /// <summary>
        /// Turns off all four star panels and then, for a nonzero level, shows only the panel whose
        /// number equals the level row's max_star. For example, max_star 3 and star 2 makes
        /// Img_ico1 and Img_ico2 full and Img_ico3 empty.
        /// </summary>
        public void SetLevel(int level)
        {
            UIPanel.FindObject(gameObject, "Panel" + 1).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 2).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 3).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 4).SetActive(false);
            // Level 0 leaves every star panel hidden and the frame as it was.
            if (level == 0)
            {
                return;
            }

            CardUpLevel_info cardUpLevelInfo = CardUpLevel_info.Get(level);
            int maxStar = cardUpLevelInfo.max_star;
            GameObject panel = UIPanel.FindObject(gameObject, "Panel" + maxStar);
            panel.SetActive(true);
            int star = cardUpLevelInfo.star;
            for (int i = 1; i <= maxStar; i++)
            {
                UIPanel.SetImage(panel, "Img_ico" + i, star >= i ? CardData.fullStarIcon : CardData.emptyStarIcon);
            }

            UIPanel.SetImage(gameObject, "Image1", Singleton<CardData>.Instance.GetSmallCardFrameByLevel(level));
        }

        public void SetTalent(int talent)
        {
            // The fallback reads the cardId field, not the talent passed in.
            if (talent == 0)
            {
                //兼容，避免将来表格中未设置0，则使用其配置中的品质
                talent = (int) Card_info.Get(cardId).e_talent;
            }

            UIPanel.SetImage(gameObject, "ImgQuality", Singleton<CardData>.Instance.GetTalentIcon(talent));
        }

        public void SetCheck(bool isCheck)
        {
            // These toggles do nothing when the child object is absent from this icon's prefab.
            if (UIPanel.FindObject(gameObject, "ImgCheck") != null)
            {
                UIPanel.FindObject(gameObject, "ImgCheck").SetActive(isCheck);
            }
        }

        public void SetShowTalent(bool isShow)
        {
            if (UIPanel.FindObject(gameObject, "ImgQuality") != null)
            {
                UIPanel.FindObject(gameObject, "ImgQuality").SetActive(isShow);
            }
        }

        /// <summary>
        /// Same hiding as the first step of SetLevel, without drawing any stars.
        /// </summary>
        public void HideLevel()
        {
            UIPanel.FindObject(gameObject, "Panel" + 1).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 2).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 3).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 4).SetActive(false);
        }

        public void SetFight(bool isFight)
        {
            if (UIPanel.FindObject(gameObject, "ImgFight") != null)
            {
                UIPanel.FindObject(gameObject, "ImgFight").SetActive(isFight);
            }
        }

        public int cardId;
        public bool isUseMyCardData;
    }
}
