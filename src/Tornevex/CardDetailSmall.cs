/*
 * Shows a read-only card detail panel with only a close button, either for one of the player's own
 * cards or, after SetData, for a given level and talent. OnInit stores the id, loads level and
 * talent from CardData only while _isMyCard is still true, attaches ModelHero and draws. SetData
 * may come before or after OnInit: before, it makes OnInit skip CardData; after, it redraws at
 * once because _model is already set.
 */
namespace Tornevex
{
    using cs;

    using UnityEngine;
    using UnityEngine.UI;


    public class CardDetailSmall : UIPanel
    {
        private int _cardId;

        private ModelHero _model;

        /// <summary>
        /// True by default; SetData sets it false for this panel instance, and it is passed as the
        /// last argument to the CardData stat calls.
        /// </summary>
        private bool _isMyCard = true;

        /// <summary>
        /// Cached in OnInit for own cards or set by SetData; the own-card display rereads CardData,
        /// but the altar line always uses this cached field.
        /// </summary>
        private int _cardLevel;

        private int _cardTalent;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Card/";
            prefab_name = "CardDetailSmall";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[CardDetailSmall] OnStart");
        }

        public virtual void OnInit(int id)
        {
            Debuger.Log("[CardDetailSmall OnInit]id=" + id);

            _cardId = id;
            if (_isMyCard)
            {
                _cardLevel = Singleton<CardData>.Instance.GetLevel(_cardId);
                _cardTalent = Singleton<CardData>.Instance.GetTalent(_cardId);
            }
            InitModel();
            ShowCardInfo();
        }

        /// <summary>
        /// A null _model means InitModel has not run yet, so drawing is left to OnInit.
        /// </summary>
        public void SetData(int level, int talent)
        {
            _isMyCard = false;
            _cardLevel = level;
            _cardTalent = talent;
            if (null != _model)
            {
                ShowCardInfo();
            }
        }

        void InitModel()
        {
            //模型展示
            var rawImage = gameObject.transform.Find("Card/RawImage");
            _model = rawImage.gameObject.GetComponent<ModelHero>();
            if (null == _model)
            {
                _model = rawImage.gameObject.AddComponent<ModelHero>();
            }
        }

        void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");

            CloseSelf();
        }

        /// <summary>
        /// The first call adds the big icon with the card id and later calls use Refresh. Own cards
        /// set isUseMyCardData and read fresh values from CardData, while other cards push the
        /// stored level and talent into the icon.
        /// </summary>
        void ShowCardInfo()
        {
            //Card信息
            var cardInfo = Card_info.Get(_cardId);
            
            //卡牌bigicon
            var cardBigIcon = this.FindObject("Card").GetComponent<BigIconCardUtil>();
            if(cardBigIcon == null) 
            {
                cardBigIcon = this.FindObject("Card").AddComponent<BigIconCardUtil>();
                cardBigIcon.cardId = _cardId;
            }
            else 
            {
                cardBigIcon.Refresh(_cardId);
            }
            if(_isMyCard) 
            {
                int level = Singleton<CardData>.Instance.GetLevel(_cardId);
                int talent = Singleton<CardData>.Instance.GetTalent(_cardId);
                cardBigIcon.isUseMyCardData = true;
                ShowAttrInfo(level, talent);
            }
            else 
            {
                int level = _cardLevel;
                int talent = _cardTalent;
                cardBigIcon.isUseMyCardData = false;
                cardBigIcon.SetLevel(level);
                cardBigIcon.SetTalent(talent);
                ShowAttrInfo(level, talent);
            }
        }

        /// <summary>
        /// Unlike CardDetail, level and talent are used as given with no clamp to level 1 or the
        /// base talent, so a level 0 card shows level 0 stats with panelNotGet visible.
        /// </summary>
        void ShowAttrInfo(int level, int talent)
        {
            //Card信息
            var cardInfo = Card_info.Get(_cardId);

            //是否获得
            gameObject.transform.Find("panelNotGet").gameObject.SetActive(level <= 0);

            // 名称描述
            this.SetTextValue("panelAttr/nameAttr1", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Life"));
            this.SetTextValue("panelAttr/nameAttr2", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Attack"));
            this.SetTextValue("panelAttr/nameAttr3", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Crit"));
            this.SetTextValue("panelAttr/nameAttr5", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Speed"));
            this.SetTextValue("panelAttr/nameAttr6", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Combat"));

            //属性值
            this.SetTextValue("panelAttr/valueAttr1", Mathf.Floor((float)Singleton<CardData>.Instance.GetHP(_cardId, level, talent, _isMyCard)));
            this.SetTextValue("panelAttr/valueAttr2", Mathf.Floor((float)Singleton<CardData>.Instance.GetAP(_cardId, level, talent, _isMyCard)));
            // Crit and dodge are divided by 100 and then floored for display.
            this.SetTextValue("panelAttr/valueAttr3", Mathf.Floor((float)Singleton<CardData>.Instance.GetCrit(_cardId, level, talent, _isMyCard) / 100.0f));
            this.SetTextValue("panelAttr/valueAttr5", Mathf.Floor((float)Singleton<CardData>.Instance.GetDodge(_cardId, level, talent, _isMyCard) / 100.0f));
            this.SetTextValue("panelAttr/valueAttr6", Mathf.Floor(Singleton<CardData>.Instance.GetCE(_cardId, level, talent, _isMyCard)));

            //神坛信息详情
            var cardOutput = Singleton<CardData>.Instance.GetOutPutByLevel(_cardLevel);
            var desc2 = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_AltarOutput"), cardOutput);
            this.SetTextValue("panelJitan/txtDesc2", desc2);

            //技能信息
            this.SetTextValue("panelSkill/txtSkillName", Singleton<LangData>.Instance.Get("card_skill_info_name_" + cardInfo.skill_id));
            this.SetTextValue("panelSkill/txtSkillDesc", Singleton<LangData>.Instance.Get("card_skill_info_desc_" + cardInfo.skill_id));
        }
    }
}
