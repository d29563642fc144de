/*
 * Shows a detail panel for one card from the player's sorted card list. From it the player can
 * step to neighbouring cards, compose or level a card, raise its talent, or jump to the card copy
 * screen. OnInit takes the sorted id list from CardData and finds the starting position, and every
 * later redraw reads the id at _index from that list. ShowCurHeroDetail updates the prev/next
 * buttons and then calls ShowCardInfo, which redraws the icon, attribute, level-up and talent
 * panels from current CardData and MoneyData values. Upgrade handlers send a request through
 * NetManager, apply the same change to local data at once, then redraw and play an effect.
 */
namespace Tornevex
{
    using cs;

    using UnityEngine;
    using UnityEngine.UI;

    using System.Collections.Generic;
    using System;

    public class CardDetail : UIPanel
    {
        /// <summary>
        /// Position of the shown card in _ids; -1 until OnInit runs, and also when the given id is
        /// not in the list.
        /// </summary>
        private int _index = -1;

        /// <summary>
        /// Both arrow objects are assigned in OnStart and used by ShowBtns, so OnStart must have
        /// run before OnInit or any navigation.
        /// </summary>
        GameObject _btnPre;
        GameObject _btnNext;

        /// <summary>
        /// Snapshot of CardData's sorted card ids taken in OnInit; it is not refreshed while the
        /// panel stays open, so navigation follows that order.
        /// </summary>
        List<object> _ids;

        /// <summary>
        /// Attached to Card/RawImage in OnInit.
        /// </summary>
        ModelHero _model;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Card/";
            prefab_name = "CardDetail";
        }

        /// <summary>
        /// Paths are relative to the panel root; the toggle under panelWanneng is bound like a
        /// button so switching it re-runs the level-up display.
        /// </summary>
        protected override void BindListeners()
        {
            this.BindListener("btnPre", OnBtnPre);
            this.BindListener("btnNext", OnBtnNext);
            this.BindListener("btnClose", OnBtnClose);
            this.BindListener("panelShengji/btnShenji", OnBtnLevelUp);
            this.BindListener("panelTupo/btnTupo", OnBtnQualityUp);
            this.BindListener("panelShengji/panelWanneng/isUseWanneng", OnBtnRunic);
            this.BindListener("panelShengji/btnAdd", OnBtnAdd);
        }

        protected override void OnStart()
        {
            Debuger.Log("[CardDetail] OnStart");
            _btnPre = gameObject.transform.Find("btnPre").gameObject;
            _btnNext = gameObject.transform.Find("btnNext").gameObject;
        }

        public virtual void OnInit(int id)
        {
            Debuger.Log("[CardDetail OnInit]id=" + id);
            Debuger.Log("level=" + Singleton<CardData>.Instance.GetLevel(id));
            Debuger.Log("talent=" + Singleton<CardData>.Instance.GetTalent(id));

            // Example: if the sorted list is [5, 2, 9] and id is 2, _index becomes 1, so both
            // arrow buttons show.
            _ids = Singleton<CardData>.Instance.GetSortedCardIds();
            _index = _ids.IndexOf(id);

            //模型展示
            var rawImage = gameObject.transform.Find("Card/RawImage");
            // Reuse an existing ModelHero when the object already has one, so repeated OnInit
            // calls don't stack components.
            _model = rawImage.gameObject.GetComponent<ModelHero>();
            if (null == _model)
            {
                _model = rawImage.gameObject.AddComponent<ModelHero>();
            }

            //刷新数据
            ShowCurHeroDetail();
        }

        void OnBtnPre()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            // ShowBtns hides btnPre at index 0, which is what keeps this decrement from moving
            // _index below zero.
            _index--;
            ShowCurHeroDetail();
        }

        void OnBtnNext()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");

            // ShowBtns hides btnNext at the last index, which keeps this increment inside _ids.
            _index++;
            ShowCurHeroDetail();
        }

        void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");

            CloseSelf();
        }

        /// <summary>
        /// Only the level-up section depends on the toggle, so just that section is redrawn for the
        /// current card.
        /// </summary>
        void OnBtnRunic()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            
            var id = _ids[_index];
            ShowLevelUpInfo(id);
        }

        /// <summary>
        /// Composes an unowned card (level 0 or below) or levels an owned one; the branch depends
        /// only on curLevel. Local data changes right after sending, without waiting for a reply,
        /// and the view is then redrawn.
        /// </summary>
        void OnBtnLevelUp()
        {
            SoundManager.Instance.PlayOneShot("ui_levelup");

            var id = _ids[_index];
            int curLevel = Singleton<CardData>.Instance.GetLevel(id);
            // Network messages carry the id as int, while the CardData calls take the list's
            // object id.
            int iid = Convert.ToInt32(id);
            int fragments = Singleton<CardData>.Instance.GetCardSuiPian(id);
            int composeCost = Singleton<CardData>.Instance.GetCardSuiPianCost(id);
            int runic = Singleton<MoneyData>.Instance.GetRunic();

            if (curLevel <= 0)
            {
                //发包
                var c2s = new C2S_CardCompose();
                c2s.oseq = Singleton<NetManager>.Instance.oseq;
                c2s.tm = Singleton<NetManager>.Instance.time;
                c2s.id = iid;
                Singleton<NetManager>.Instance.Send(c2s);

                Singleton<CardData>.Instance.ComposeCard((int)id);

                // Pushes UICardGet for the new card with 0 as its second argument.
                GlobalVar.LayerUI.PushPanel<UICardGet>(id, 0);
            }
            else
            {
                //发包
                var use_runic = fragments >= composeCost ? 0 : 1;
                var addNum = fragments >= composeCost ? 0 : composeCost - fragments;
                var c2s = new C2S_CardAdvance();
                c2s.oseq = Singleton<NetManager>.Instance.oseq;
                c2s.tm = Singleton<NetManager>.Instance.time;
                c2s.id = iid;
                c2s.type = use_runic;
                c2s.num = addNum;
                Singleton<NetManager>.Instance.Send(c2s);

                Singleton<CardData>.Instance.AddLevel(id);
                Singleton<CardData>.Instance.CostCardSuiPian(id, fragments >= composeCost ? composeCost : fragments);
                Singleton<MoneyData>.Instance.CostRunic(fragments >= composeCost ? 0 : composeCost - fragments);
            }

            // Redraws stats, level-up and talent panels from the updated local data; the arrows
            // stay as they are since _index has not changed.
            ShowCardInfo();

            //特效
            PlayEffect();
        }

        /// <summary>
        /// Sends the talent request, then locally adds one talent step and spends the cost that was
        /// read before the change, so the price charged is the one for the current talent.
        /// </summary>
        void OnBtnQualityUp()
        {
            SoundManager.Instance.PlayOneShot("ui_advanceup");

            var id = _ids[_index];

            int cost = Singleton<CardData>.Instance.GetCardQualityCost(id);

            //发包
            var c2s = new C2S_CardTalentUp();
            c2s.oseq = Singleton<NetManager>.Instance.oseq;
            c2s.tm = Singleton<NetManager>.Instance.time;
            c2s.id = (int)id;
            Singleton<NetManager>.Instance.Send(c2s);

            Singleton<CardData>.Instance.AddTalent(id);
            Singleton<MoneyData>.Instance.CostSprite(cost);

            ShowCardInfo();

            //特效
            PlayEffect();
        }

        /// <summary>
        /// Adds the upgrade effect under Card/EffectPanel; used by both upgrade handlers.
        /// </summary>
        void PlayEffect()
        {
            var cardSkin = this.FindObject("Card/EffectPanel");
            GameUtils.AddEffectOnce(cardSkin, "UI/Card/", "EffectCard2", "Effect_Shenji");
        }

        void ShowCurHeroDetail()
        {
            //按钮功能显示
            ShowBtns();

            ShowCardInfo();
        }

        /// <summary>
        /// Example: with 3 ids, index 0 shows only btnNext, index 2 only btnPre, and with a single
        /// id both are hidden.
        /// </summary>
        void ShowBtns()
        {
            //按钮是否显示
            _btnPre.SetActive(_index != 0);
            _btnNext.SetActive(_index != _ids.Count - 1);
        }

        /// <summary>
        /// Full redraw for the card at _index; each section reads CardData itself, so their order
        /// does not matter.
        /// </summary>
        void ShowCardInfo()
        {
            var id = _ids[_index];
            var cardInfo = Card_info.Get(id);
            var curLevel = Singleton<CardData>.Instance.GetLevel(id);
            var curTalent = Singleton<CardData>.Instance.GetTalent(id);

            //卡牌bigicon
            var cardBigIcon = this.FindObject("Card").GetComponent<BigIconCardUtil>();
            // The first call adds the component and sets isUseMyCardData and the card id; later
            // calls, such as after navigation, only pass the new id to Refresh.
            if(cardBigIcon == null) 
            {
                cardBigIcon = this.FindObject("Card").AddComponent<BigIconCardUtil>();
                cardBigIcon.isUseMyCardData = true;
                cardBigIcon.cardId = (int)id;
            }
            else 
            {
                cardBigIcon.Refresh((int)id);
            }

            //属性
            ShowAttrInfo(id);

            //升级信息
            ShowLevelUpInfo(id);

            //品质升级信息
            ShowTalentUpInfo(id);
        }

        /// <summary>
        /// Fills the attribute, altar, skill and magic sections.
        /// </summary>
        void ShowAttrInfo(object id)
        {
            //Card信息
            var cardInfo = Card_info.Get(id);
            var curLevel = Singleton<CardData>.Instance.GetLevel(id);
            var curTalent = Singleton<CardData>.Instance.GetTalent(id);

            //是否获得
            gameObject.transform.Find("panelNotGet").gameObject.SetActive(curLevel <= 0);

            //显示默认值
            curLevel = Math.Max(1, curLevel);
            curTalent = Math.Max(curTalent, (int)(Card_info.Get(id)).e_talent);

            // 名称描述
            this.SetTextValue("panelAttr/nameAttr1", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Life"));
            this.SetTextValue("panelAttr/nameAttr2", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Attack"));
            this.SetTextValue("panelAttr/nameAttr3", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Crit"));
            this.SetTextValue("panelAttr/nameAttr5", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Speed"));
            this.SetTextValue("panelAttr/nameAttr6", Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_Combat"));

            //属性值
            this.SetTextValue("panelAttr/valueAttr1", Mathf.Floor((float)Singleton<CardData>.Instance.GetHP(id, curLevel, curTalent, true)));
            this.SetTextValue("panelAttr/valueAttr2", Mathf.Floor((float)Singleton<CardData>.Instance.GetAP(id, curLevel, curTalent, true)));
            // Crit and dodge are divided by 100 before flooring, so 2550 shows as 25.
            this.SetTextValue("panelAttr/valueAttr3", Mathf.Floor((float)Singleton<CardData>.Instance.GetCrit(id, curLevel, curTalent, true) / 100.0f));
            this.SetTextValue("panelAttr/valueAttr5", Mathf.Floor((float)Singleton<CardData>.Instance.GetDodge(id, curLevel, curTalent, true) / 100.0f));
            this.SetTextValue("panelAttr/valueAttr6", Mathf.Floor(Singleton<CardData>.Instance.GetCE(id, curLevel, curTalent, true)));

            //神坛信息详情
            var cardOutput = Singleton<CardData>.Instance.GetOutPutByLevel(curLevel);
            var desc2 = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_CardAttr_AltarOutput"), cardOutput);
            this.SetTextValue("panelJitan/txtDesc2", desc2);

            //技能信息
            this.SetTextValue("panelSkill/txtSkillName", Singleton<LangData>.Instance.Get("card_skill_info_name_" + cardInfo.skill_id));
            this.SetTextValue("panelSkill/txtSkillDesc", Singleton<LangData>.Instance.Get("card_skill_info_desc_" + cardInfo.skill_id));

            //符咒信息
            this.SetImage("panelEquip/EquipIcon/imgIcon", Equip_info.Get(cardInfo.magic).icon);
            this.SetTextValue("panelEquip/txtName", Singleton<LangData>.Instance.Get("magic_info_name_" + cardInfo.magic));
            this.SetTextValue("panelEquip/txtAttack", "+" + GameUtils.Number2Percent(Singleton<CardData>.Instance.AddMagicRatio(id, curLevel), 1000));
        }

        /// <summary>
        /// Shows the MAX panel at the max level, otherwise a fragment bar for levelling (owned) or
        /// composing (unowned). It reads the panelWanneng toggle, which is why OnBtnRunic calls it
        /// alone.
        /// </summary>
        void ShowLevelUpInfo(object id)
        {
            //Card信息
            var cardInfo = Card_info.Get(id);
            var curLevel = Singleton<CardData>.Instance.GetLevel(id);
            var curTalent = Singleton<CardData>.Instance.GetTalent(id);
            var fragments = Singleton<CardData>.Instance.GetCardSuiPian(id);
            var composeCost = Singleton<CardData>.Instance.GetCardSuiPianCost(id);

            // Equality test, so only a level exactly equal to GetCardMaxLevel switches to the MAX
            // panel.
            var isMaxLevel = curLevel == Singleton<CardData>.Instance.GetCardMaxLevel();

            //是否显示升级或者最大等级信息
            if (isMaxLevel)
            {
                this.FindObject("panelShengji").SetActive(false);
                this.FindObject("panelShengjiMAX").SetActive(true);
                return;
            }

            this.FindObject("panelShengji").SetActive(true);
            this.FindObject("panelShengjiMAX").SetActive(false);

            //升级信息
            if (curLevel > 0)
            {
                //符文数
                var runic = Singleton<MoneyData>.Instance.GetRunic();
                var isUseWanneng = gameObject.transform.Find("panelShengji/panelWanneng/isUseWanneng").GetComponent<Toggle>().isOn;
                gameObject.transform.Find("panelShengji/panelWanneng").gameObject.SetActive(true);
                // Runic counts as spent only when fragments fall short and the toggle is on.
                // Example: fragments 7, cost 10, runic 2, toggle on gives costRunic 3 and the
                // label "2/2", since runic is the smaller value.
                var costRunic = (composeCost > fragments && isUseWanneng) ? composeCost - fragments : 0;
                this.SetTextValue("panelShengji/panelWanneng/textWanneng", (runic >= costRunic ? costRunic : runic) + "/" + runic);

                if (isUseWanneng)
                {
                    // Bar and button use fragments plus the whole runic balance; continuing the
                    // example, 7 + 2 = 9, the bar shows 0.9 and the button stays disabled since 9
                    // < 10. OnBtnLevelUp computes its own split and does not read this toggle.
                    fragments += runic;
                }

                this.SetTextValue("panelShengji/Slider/txtFragments", fragments + "/" + composeCost);

                var slider = this.FindObject("panelShengji/Slider").GetComponent<SliderComp>();
                if (slider == null)
                {
                    slider = this.FindObject("panelShengji/Slider").AddComponent<SliderComp>();
                }

                // Clamped to 1 so a surplus still shows a full bar.
                slider.value(Math.Min((float)fragments / composeCost, 1.0f));

                gameObject.transform.Find("panelShengji/btnShenji").GetComponent<Button>().interactable = !isMaxLevel && fragments >= composeCost;

                //升星还是升级
                if (CardUpLevel_info.Get(curLevel).max_star == CardUpLevel_info.Get(curLevel).star)
                {
                    this.SetTextValue("panelShengji/btnShenji/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Card_ClassUp"));
                }
                else
                {
                    this.SetTextValue("panelShengji/btnShenji/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Card_LevelUp"));
                }
            }
            else
            {
                //最上面碎片的文本和滑动条
                this.SetTextValue("panelShengji/Slider/txtFragments", fragments + "/10");

                var slider = this.FindObject("panelShengji/Slider").GetComponent<SliderComp>();
                if (slider == null)
                {
                    slider = this.FindObject("panelShengji/Slider").AddComponent<SliderComp>();
                }

                slider.value(Math.Min(fragments / 10.0f, 1.0f));

                gameObject.transform.Find("panelShengji/btnShenji").GetComponent<Button>().interactable = fragments >= 10;

                //制作而不是升级
                this.SetTextValue("panelShengji/btnShenji/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Card_Make"));

                gameObject.transform.Find("panelShengji/panelWanneng").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Gated by the player's highest level in StatisticsData against CARD_COPY_OPEN_LEVEL;
        /// below it a float tip with the required level appears and nothing else happens.
        /// </summary>
        void OnBtnAdd()
        {
            var limit_level = (int)GameConst_info.GetValue("CARD_COPY_OPEN_LEVEL");
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() < limit_level)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", limit_level));
                return;
            }

            // Closes this panel, dispatches the jump event, and stores the card id in CardCopyData
            // before UICardCopy is pushed.
            OnBtnClose();
            //分发事件，让卡牌界面跳转
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_CARD_JUMP_CARDCOPY);
            Singleton<CardCopyData>.Instance.curCardId = _ids[_index];
            GlobalVar.LayerUI.PushPanel<UICardCopy>();
        }

        /// <summary>
        /// Draws the talent section for the current and next talent, or the MAX panel when no step
        /// is left.
        /// </summary>
        void ShowTalentUpInfo(object id)
        {
            //Card信息
            var cardInfo = Card_info.Get(id);
            var curLevel = Singleton<CardData>.Instance.GetLevel(id);
            var curTalent = Singleton<CardData>.Instance.GetTalent(id);
            // A talent of 0 or less counts as the card's starting e_talent.
            curTalent = curTalent > 0 ? curTalent : (int)cardInfo.e_talent;
            // At e_talent_final nextTalent equals curTalent and the MAX panel replaces the
            // section; otherwise it is one higher, e.g. current 3 with final 5 gives 4.
            var nextTalent = ((EncryptInt)curTalent == cardInfo.e_talent_final) ? curTalent : (curTalent + 1);

            if (curTalent == nextTalent)
            {
                this.FindObject("panelTupo").SetActive(false);
                this.FindObject("panelTupoMAX").SetActive(true);
                return;
            }

            this.FindObject("panelTupo").SetActive(true);
            this.FindObject("panelTupoMAX").SetActive(false);

            //切换图片
            this.SetImage("panelTupo/imageCur", Singleton<CardData>.Instance.GetTalentIcon(curTalent));
            this.SetImage("panelTupo/imageNext", Singleton<CardData>.Instance.GetTalentIcon(nextTalent));

            var sprite = Singleton<MoneyData>.Instance.GetSprite();  //灵石数量
            var cost = (nextTalent == curTalent) ? 0 : Singleton<CardData>.Instance.GetCardQualityCost(id); //升级达到max的时候设置为0，因为没有消耗
            this.SetTextValue("panelTupo/Slider/Text", sprite + "/" + cost);

            var slider = this.FindObject("panelTupo/Slider").GetComponent<SliderComp>();
            if (slider == null)
            {
                slider = this.FindObject("panelTupo/Slider").AddComponent<SliderComp>();
            }

            // The bar effect is enabled only for owned cards.
            slider.enabledEffect(curLevel > 0);
            slider.value(Math.Min((float)sprite / cost, 1.0f));

            //进阶按钮是否可用
            gameObject.transform.Find("panelTupo/btnTupo").GetComponent<Button>().interactable = curLevel > 0 && sprite >= cost && nextTalent > curTalent;
        }
    }
}
