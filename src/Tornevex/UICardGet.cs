/*
 * A popup for a newly received card. OnInit stores the card id and a fragment count, draws a large
 * card icon at level 0 with the card's config talent, and shows a fragment-conversion line only
 * when the count is positive. A click anywhere on the popup closes it.
 */
using UnityEngine;

namespace Tornevex
{
    public class UICardGet: UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Card/";
            prefab_name = "UICardGet";
        }

        protected override void BindListeners()
        {
            // The click handler is bound to the panel root, so any tap on the popup closes it.
            UIPanel.BindListener(gameObject, OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UICardGet] OnStart");
        }

        public virtual void OnInit(int id, int fragmentCount)
        {
            Debuger.Log("[UICardGet OnInit]id=" + id);
            _cardid = id;
            _fragmentCount = fragmentCount;
            ShowIcon();
            ShowFragment();
        }

        public void ShowIcon()
        {
            BigIconCardUtil iconCard = this.FindObject("UnitCard").AddComponent<BigIconCardUtil>();
            Card_info cardInfo = Card_info.Get(_cardid);
            iconCard.cardId = _cardid;
            // Level 0 makes the big icon hide its star display before the config talent is
            // applied.
            iconCard.SetLevel(0);
            iconCard.SetTalent(cardInfo.talent);
        }

        public void ShowFragment()
        {
            // A count of zero or below hides the fragment panel and leaves its text unset.
            this.FindObject("Panel").SetActive(_fragmentCount > 0);
            if (_fragmentCount > 0)
            {
                string txt = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Card_FragmentTrans"),
                    _fragmentCount);
                this.SetTextValue("Panel/Text1", txt);
            }
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private int _cardid;
        private int _fragmentCount;
    }
}
