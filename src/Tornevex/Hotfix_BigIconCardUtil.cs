/*
 * Drives one large card view: a job icon, a star row, a name, a frame and a talent icon, plus a
 * hero model on the child named RawImage, all looked up from card and level config by cardId.
 * Start clears any leftover model and fills the config UI, and it can also subscribe to card
 * events so the card redraws itself. Update adds or removes the model whenever isModelVisible and
 * isHaveModel disagree. SetLevel keeps the last card, max star and star values so that it can play
 * a star-gain effect when the same card's star count goes up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class BigIconCardUtil : MonoBehaviour
    {
        /// <summary>
        /// Card id seen on the last star display, or 0 before the first one; SetLevel uses it to
        /// play the star effect only when the card has not changed.
        /// </summary>
        private int _oldCardId;
        public int cardId;
        public bool isUseMyCardData;
        public bool isShowStar = true;
        public bool isModelVisible = true;
        private bool isHaveModel;
        private ModelHero _model;
        /// <summary>
        /// Max star and star count from the last SetLevel with stars shown; _preStar starts at 0,
        /// so the first display never plays the effect.
        /// </summary>
        private int _preMaxStar = 1;
        private int _preStar;

        public void Start()
        {
            // Removing a leftover ModelHero leaves isHaveModel false, so the first Update rebuilds
            // the model when isModelVisible is true.
            DeleteModel();
            if (cardId != 0)
                ShowConfigUI(cardId);
            if (isUseMyCardData)
            {
                SetLevel(Singleton<CardData>.Instance.GetLevel(cardId));
                SetTalent(Singleton<CardData>.Instance.GetTalent(cardId));
                // The event payload is the changed card's id as a boxed int; other cards' events
                // and null payloads are ignored.
                Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_CARD, (obj) =>
                {
                    if (obj != null)
                    {
                        int _cardId = (int)obj;
                        if (cardId == _cardId)
                        {
                            SetLevel(Singleton<CardData>.Instance.GetLevel(cardId));
                            SetTalent(Singleton<CardData>.Instance.GetTalent(cardId));
                        }
                    }
                });
            }
        }

        public void Update()
        {
            // SetModelVisible only sets the flag, and the model is added or removed here on the
            // next frame.
            if (isModelVisible && !isHaveModel)
            {
                ShowModel();
            }

            if (!isModelVisible && isHaveModel)
            {
                RemoveModel();
            }
        }

        public void DeleteModel()
        {
            _model = UIPanel.FindComponent<ModelHero>(gameObject, "RawImage");
            Destroy(_model);
            _model = null;
        }

        public void Refresh(int cardId)
        {
            this.cardId = cardId;
            // Card id 0 means no card, so no config lookup or model is set up.
            if (cardId != 0)
            {
                ShowConfigUI(cardId);
                ShowModel();
            }
            if (cardId != 0 && isUseMyCardData)
            {
                SetLevel(Singleton<CardData>.Instance.GetLevel(cardId));
                SetTalent(Singleton<CardData>.Instance.GetTalent(cardId));
            }
        }

        public void ShowDataUI()
        {
        }

        public void ShowConfigUI(int cardId)
        {
            Card_info card_Info = Card_info.Get(cardId);
            SetJob(card_Info.job);
        }

        /// <summary>
        /// Takes effect in the next Update, not right away.
        /// </summary>
        public void SetModelVisible(bool isVisible)
        {
            isModelVisible = isVisible;
        }

        public void ShowModel()
        {
            Card_info card_Info = Card_info.Get(cardId);
            SetModel(card_Info.avatar);
        }

        public void RemoveModel()
        {
            _model = UIPanel.FindComponent<ModelHero>(gameObject, "RawImage");
            // isHaveModel is cleared even when no ModelHero is found, so Update will not keep
            // calling this.
            if (_model != null)
            {
                Destroy(_model);
                UIPanel.FindObject(gameObject, "RawImage").SetActive(false);
                _model = UIPanel.FindComponent<ModelHero>(gameObject, "RawImage");
                _model = null;
            }
            isHaveModel = false;
        }

        public void SetModel(string icon)
        {
            UIPanel.FindObject(gameObject, "RawImage").SetActive(true);
            // Reuses a cached or existing ModelHero and only swaps its hero; a new component is
            // added and set up only when neither exists.
            if (_model == null)
            {
                _model = UIPanel.FindComponent<ModelHero>(gameObject, "RawImage");
                if (_model == null)
                {
                    Debuger.Log("SetModel icon:" + icon);
                    _model = UIPanel.FindObject(gameObject, "RawImage").AddComponent<ModelHero>();
                    _model.SetUp(17, icon);
                }
                else
                {
                    _model.SetHero(icon);
                }
            }
            else
            {
                _model.SetHero(icon);
            }
            isHaveModel = true;
        }

        public void SetLevel(int level)
        {
            Card_info card_Info = Card_info.Get(cardId);
            // All four star panels are hidden first so that only the panel matching the current
            // level's max star count stays visible.
            UIPanel.FindObject(gameObject, "Panel" + 1).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 2).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 3).SetActive(false);
            UIPanel.FindObject(gameObject, "Panel" + 4).SetActive(false);
            if (level > 0 && isShowStar)
            {
                int maxStar = CardUpLevel_info.Get(level).max_star;
                int star = CardUpLevel_info.Get(level).star;
                GameObject panel = UIPanel.FindObject(gameObject, "Panel" + maxStar);
                panel.SetActive(true);
                // Stars up to the current count are full: with maxStar 4 and star 2, icons 1 and 2
                // are full and 3 and 4 are empty.
                for (int i = 1; i <= maxStar; i++)
                {
                    UIPanel.SetImage(panel, "Img_ico" + i, star >= i ? CardData.fullStarIcon : CardData.emptyStarIcon);
                }
                if (_oldCardId == 0)
                {
                    _oldCardId = cardId;
                }
                // The effect plays only for a real gain on the same card and panel: with
                // _preMaxStar 4 and _preStar 2, reaching star 3 plays it on Img_ico3.
                if (_preMaxStar == maxStar && _oldCardId == cardId && star > _preStar && _preStar != 0)
                {
                    var obj = UIPanel.FindObject(panel, "Img_ico" + star);
                    GameUtils.AddEffectOnce(obj, "UI/Card/", "EffectCard");
                }
                _oldCardId = cardId;
                _preMaxStar = maxStar;
                _preStar = star;
            }
            // Name and frame are updated even when level is 0 or stars are hidden.
            SetName(Singleton<CardData>.Instance.GetCardNameByLevel(card_Info.id, level));
            UIPanel.SetImage(gameObject, "frame", Singleton<CardData>.Instance.GetBigCardFrameByLevel(level));
        }

        public void SetTalent(int talent)
        {
            // Talent 0 falls back to the card's configured default talent.
            if (talent == 0)
            {
                Card_info card_Info = Card_info.Get(cardId);
                talent = (int)card_Info.e_talent;
            }
            UIPanel.SetImage(gameObject, "ImageQuality", Singleton<CardData>.Instance.GetTalentIcon(talent));
        }

        public void SetName(string name)
        {
            UIPanel.SetTextValue(gameObject, "txtCardName", name);
        }

        private void SetJob(int job)
        {
            // The icon path ends in the job number, so each job needs its own card_occup_ sprite.
            UIPanel.SetImage(gameObject, "ImageOccup", "UGUI/UI/Card/card_occup_" + job);
        }
    }
}
