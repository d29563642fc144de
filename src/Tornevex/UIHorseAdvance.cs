/*
 * Runs the horse advancement panel. It shows the next tier's name, description, skill text and
 * model, the bless progress and the advance-stone count, and runs single or repeating advance
 * attempts. An attempt spends stones locally, starts a progress effect and sends a request. The
 * server reply and the effect's end each try to show the result, and the later of the two does,
 * because PlayResultAnimation needs both _isAdvanceProcess cleared and _advanceResult set. When
 * stones run short and auto-buy is on, a purchase is requested and its reply re-enters DoAdvance.
 * ShowButtons recomputes button states from these flags after each change.
 */
namespace Tornevex
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;


    public class  UIHorseAdvance : UIPanel
    {

        private HorseData _modelHorse;//进阶数据

        /// <summary>
        /// True while the UIHorseTip purchase panel opened from here is up; its close callback
        /// clears it. A purchase reply then does not start an advance.
        /// </summary>
        private bool _isInBuy;//正在购买

        /// <summary>
        /// Set when stones are spent and the request is sent, cleared on an error reply or when the
        /// result display ends; DoAdvance returns early while it is true.
        /// </summary>
        private bool _isAdvancing;//进行中

        private bool _isManualAdvancing;//手动进阶阶段限制

        /// <summary>
        /// Auto mode: after each failed attempt OnResultAnimationEnd starts another while
        /// IsCanAutoAdvance allows it.
        /// </summary>
        private bool _isAutoDoAdvance;

        /// <summary>
        /// -1 while no server result is known for the current attempt, 1 for success, 0 for
        /// failure.
        /// </summary>
        private int _advanceResult;

        /// <summary>
        /// True from the start of the progress effect until its EndCallBack fires; holds back the
        /// result display until then.
        /// </summary>
        private bool _isAdvanceProcess;//正在播放进度动画

        private Button _btnClose;
        private Button _btnAdd;
        private Button _btnAutoAdvance;
        private Button _btnAdvanced;
        private Toggle _btnAutoBuy;
        

        public UIHorseAdvance() {        
            _advanceResult = -1;         
        }       

        /// <summary>
        /// Backed directly by the toggle's state, so setting it false also fires OnAutoBuyChange
        /// and refreshes the buttons.
        /// </summary>
        private bool _isAutoBuy
        {
            get { return FindComponent<Toggle>("panelJinjie/panelIco/isUse").isOn; }
            set { FindComponent<Toggle>("panelJinjie/panelIco/isUse").isOn = value; }
        }


        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Horse/";
            prefab_name = "UIHorseAdvance";
        }


        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
            BindListener("panelJinjie/panelIco/btnAdd", OnBtnBuy);
            BindListener("panelJinjie/btnAdvanced", OnBtnAdvance);
            BindListener("panelJinjie/btnAuto", OnBtnAutoAdvance);
            FindComponent<Toggle>("panelJinjie/panelIco/isUse").onValueChanged.AddListener(OnAutoBuyChange);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIHorseAdvance] OnStart");

            _isAutoDoAdvance = false;

            _btnClose = FindComponent<Button>("btnClose");
            _btnAdd = FindComponent<Button>("panelJinjie/panelIco/btnAdd");
            _btnAutoAdvance = FindComponent<Button>("panelJinjie/btnAuto");
            _btnAdvanced = FindComponent<Button>("panelJinjie/btnAdvanced");
            _btnAutoBuy = FindComponent<Toggle>("panelJinjie/panelIco/isUse");
        }

        public void OnInit()
        {
            InitModel();
            ShowHorseInfo();
            ShowAdvance();
		}

        //初始化角色
        private void InitModel()
        {
            Horse_info info = Singleton<HorseData>.Instance.GetHorse();
            ModelHorse horse = FindObject("RawImage_Horse").GetComponent<ModelHorse>();
            horse.SetUp(10, info.m3d, true);
        }

        //显示坐骑信息
        private void ShowHorseInfo()
        {            
            Horse_info curHorse = Singleton<HorseData>.Instance.GetHorse();  //当前坐骑
            // Shows the tier one id above the current horse, which is what a successful advance
            // would yield.
            Horse_info nextHorse = Horse_info.Get(curHorse.id + 1);  //当前坐骑的下一级坐骑(如果成功的话)

            SetTextValue("txt_name", Singleton<LangData>.Instance.Get("horse_info_name_" + nextHorse.id));
            SetTextValue("Text", Singleton<LangData>.Instance.Get("horse_info_desc_" + nextHorse.id));


           int maxAdvance = Singleton<HorseData>.Instance.maxHorseAdvance;


            int level = nextHorse.id;
            // The skill text key is clamped to the highest tier: with maxAdvance 9 and a next id
            // of 10, the key uses 9.
            level = Math.Min(level, maxAdvance);//是第几阶可进化为下一阶的坐骑
            string txtDesc = Singleton<LangData>.Instance.Get("horse_info_skill_desc_" + level);
            SetTextValue("SkillUnit/txtDesc", txtDesc);

            ModelHorse horse = FindObject("RawImage_Horse").GetComponent<ModelHorse>();
            horse.SetHorse(nextHorse.m3d);
        }

        //显示坐骑进阶所需材料
        private void ShowAdvance()
        {
            Horse_info nextHorse = Singleton<HorseData>.Instance.GetHorse();  //当前坐骑
            int currEssence = Singleton<HorseData>.Instance.GetBlessValue();  //当前的坐骑进阶值

            int currMountLevel = Singleton<HorseData>.Instance.GetHorseLevel();  //玩家当前所拥有的坐骑的等级(如果1级未激活则为0)
            // The bless bar and advance buttons apply only once the horse level reaches the tier's
            // level_max.
            bool isFull = currMountLevel >= nextHorse.level_max;


            SetTextValue("panelJinjie/Slider/txtFragments", currEssence + "/" + nextHorse.bless);
            SliderComp comp = FindObject("panelJinjie/Slider").GetComponent<SliderComp>();

            if (comp == null)
            {
                comp = FindObject("panelJinjie/Slider").AddComponent<SliderComp>();
            }//进度条的动态控制

            // Fraction of the required bless held, e.g. 30 of 100 gives 0.3.
            comp.value((float)currEssence / (float)nextHorse.bless);
           

            // Below the level cap the readout is replaced by 0/0 and an empty slider.
            if (!isFull)
            {
                SetTextValue("panelJinjie/Slider/txtFragments", "0/0");
                FindComponent<Slider>("panelJinjie/Slider").value = 0;
            }

            int chiyu = Singleton<MoneyData>.Instance.GetHorseAdvanceStone();   //当前玩家持有的赤羽数量        
            int advLimit = nextHorse.adv_count;   //本次进阶所需的赤羽数量
            SetTextValue("panelJinjie/panelIco/textNumber", chiyu + "/" + advLimit);
        }

        private void ShowModel()
        {
            Horse_info nextHorse = Singleton<HorseData>.Instance.GetHorse();
            ModelHorse currHorse = FindObject("RawImage_Fashion").GetComponent<ModelHorse>();
            currHorse.SetHorse(nextHorse.m3d);
        }


        //显示按钮文字提示
        private void ShowButtons()
        {
            Horse_info info = Singleton<HorseData>.Instance.GetHorse();
            int currMountLevel = Singleton<HorseData>.Instance.GetHorseLevel();
            int chiyu = Singleton<MoneyData>.Instance.GetHorseAdvanceStone();  //当前拥有的赤羽

            int advLimit = info.adv_count;  //本次进阶所需的赤羽数量

            bool isFull = currMountLevel >= info.level_max;

            _btnClose.interactable = !_isAdvancing;         
            _btnAdd.interactable = !_isAdvancing;
            // Advancing is allowed with enough stones or with auto-buy on, e.g. 3 stones against
            // adv_count 5 without auto-buy disables both advance buttons.
            _btnAutoAdvance.interactable = chiyu >= advLimit || _isAutoBuy;
            _btnAdvanced.interactable = (chiyu >= advLimit || _isAutoBuy) && !_isAutoDoAdvance && !_isAdvancing;
            // The auto-buy toggle can only be changed at the level cap and not mid-attempt.
            _btnAutoBuy.interactable = isFull && !_isAdvancing;

            if (_isAutoDoAdvance) 
            {
                SetTextValue("panelJinjie/btnAuto/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_StopAuto"));
            }
            else 
            {
                SetTextValue("panelJinjie/btnAuto/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_AutoAdvance"));
            }

            // At the level cap the advance buttons show; below it only the Text3 hint shows.
            FindObject("panelJinjie/btnAuto").SetActive(isFull);
            FindObject("panelJinjie/btnAdvanced").SetActive(isFull);
            FindObject("panelJinjie/Text3").SetActive(!isFull);
        }
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void OnAutoBuyChange(bool isOn)
        {
            ShowButtons();
        }
        
        //购买:
        private void OnBtnBuy()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            _isInBuy = true;

            // The callback runs when UIHorseTip closes and lets purchase replies start advances
            // again.
            PushPanel<UIHorseTip>(new UIHorseTip.CallBack(delegate {
                _isInBuy = false;
            }));
        }

        //点击进阶
        private void OnBtnAdvance()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            _isManualAdvancing = true;

            DoAdvance();
            ShowButtons();
        }

        //点击自动进阶:
        private void OnBtnAutoAdvance()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            // The same button starts or stops auto mode; stopping only clears the flag, so an
            // attempt already under way still finishes.
            if (!_isAutoDoAdvance){
                DoAutoAdvance();
            }
            else {
                StopAutoAdvance();
            }

            ShowButtons();
        }

        private void OnSuccess()
        {
            _btnClose.interactable = true;
            _btnAdd.interactable = true;
            _btnAutoAdvance.interactable = false;
            _btnAdvanced.interactable = false;
            _btnAutoBuy.interactable = false;

            SetTextValue("panelJinjie/Slider/txtFragments", "0/0");
            FindComponent<Slider>("panelJinjie/Slider").value = 0;
        }

        //自动购买材料
        private void DoAutoBuy()
        {
            // When stones plus gold cannot cover adv_count, auto-buy is switched off instead of
            // buying.
            if (!IsCanAutoBuy())
            {
                _isAutoBuy = false;
                return;
            }

            Singleton<HorseData>.Instance.AUTO_HorseBuyAdvanceStone();
        }

        private void DoAdvance()
        {
            ShowButtons();

            // ShowButtons runs first so the buttons refresh even when this call is ignored.
            if (_isAdvancing){
                return;
            }

            Horse_info info = Singleton<HorseData>.Instance.GetHorse();
            // Clears any earlier result so the progress effect's end waits for the new reply.
            _advanceResult = -1;

            int advLimit = info.adv_count;  //本次进阶所需的赤羽数量
            // Stones are deducted locally before the request; if they cannot be, nothing is sent.
            if (Singleton<MoneyData>.Instance.CostHorseAdvanceStone(advLimit))
            {
                _isAdvancing = true;

                PlayAdvanceAnimation();
                Singleton<HorseData>.Instance.C2S_HorseAdvanceOne();
            }
            else if (_isAutoBuy)
            {
                // The purchase reply, on_S2C_HorseBuyAdvanceStone, calls DoAdvance again.
                DoAutoBuy();
            }
        }

        //自动进阶
        private void DoAutoAdvance()
        {
            _isAutoDoAdvance = true;
            DoAdvance();
        }

        private void StopAutoAdvance()
        {
            _isAutoDoAdvance = false;
        }



        //进阶结果通知
        public void on_S2C_HorseAdvanceOne(cs.S2C_HorseAdvanceOne data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();

            // Any error aborts the attempt and auto mode, leaving the buttons usable.
            if (data.ret != 0)
            {
                _isAdvancing = false;
                _isManualAdvancing = false;
                _isAutoDoAdvance = false;
                ShowButtons();
            }

            if (data.ret == 0)
            {
                // Stores the result, then tries to show it; if the progress effect is still
                // playing, OnAdvanceAnimationEnd shows it later.
                if (data.is_success == 1)
                {
                    _advanceResult = 1;
                    SoundManager.Instance.PlayOneShot("ui_advance_success");
                    PlayResultAnimation();
                }
                else
                {
                    SoundManager.Instance.PlayOneShot("ui_advance_fail");
                    _advanceResult = 0;
                    PlayResultAnimation();
                }
            }           
        }

        //购买赤羽:
        public void on_S2C_HorseBuyAdvanceStone(cs.S2C_HorseBuyAdvanceStone data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            ShowAdvance();  //此时赤羽数量更新了

            if (data.ret == 0)
            {
                // Purchases made from the UIHorseTip panel only refresh counts; auto-buy purchases
                // continue straight into an advance.
                if (!_isInBuy)
                {
                    DoAdvance();
                }
            }          

            ShowButtons();
        }


        private void PlayAdvanceAnimation()
        {
            _isAdvanceProcess = true;

            GameObject effect = FindObject("e_AdvanceProcess");
            UnityEngine.Object prefab = GameUtils.LoadObject("UI/Horse/", "AdvanceProcess");

            if (prefab != null)
            {
                GameObject item = GameUtils.Instantiate(prefab);
                item.transform.SetParent(effect.transform, false);

                item.transform.localPosition = new Vector3(0f, 0f, 0f);

                // The effect instance removes itself at its end and hands control to
                // OnAdvanceAnimationEnd.
                item.GetComponent<AnimationComp>().EndCallBack = delegate
                {
                    GameUtils.Destroy(item);
                    OnAdvanceAnimationEnd();
                };
            }
        }

        private void OnAdvanceAnimationEnd()
        {

            _isAdvanceProcess = false;

            // A reply that arrived during the effect is shown now; otherwise a waiting popup
            // covers the gap until the reply closes it.
            if (_advanceResult >= 0)
            {
                PlayResultAnimation();
            }
            else if (_isAdvancing) {
               Singleton<PopManager>.Instance.ShowWaiting();
            }

        }


        private void PlayResultAnimation()
        {
            // Runs only once both the effect has ended and a result is known, whichever call comes
            // last.
            if (!_isAdvanceProcess && _advanceResult >= 0)
            {
                ShowAdvance();
            
                if (_advanceResult == 1)
                {
                    PushPanel<AdvancResult>(_advanceResult, new AdvancResult.CallBack(OnResultAnimationEnd));
                }
                else
                {
                    PushPanel<UIFloatItemTip>(Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_Advance_Failed"),0);

                    // A failure has no result panel to close, so a 0.8 second timer ends the
                    // display instead.
                    Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.8f, delegate
                    {                      
                        OnResultAnimationEnd(_advanceResult);
                    }, false);
                }
            }
        }

        private void OnResultAnimationEnd(int result)
        {
            _isManualAdvancing = false;
            _isAdvancing = false;

            // Success ends the flow with the advance controls disabled; failure may chain another
            // auto attempt.
            if (result == 1)
            {
                OnSuccess();
            }
            else
            {
                if(_isAutoDoAdvance && IsCanAutoAdvance())
                {
                    DoAdvance();
                }

                ShowButtons();
            }
        }

        private bool IsCanAutoBuy()
        {
            Horse_info info = Singleton<HorseData>.Instance.GetHorse();

            int chiyu = Singleton<MoneyData>.Instance.GetHorseAdvanceStone();  // 当前拥有的赤羽
            int advLimit = info.adv_count;  //本次进阶所需的赤羽数量

            int jinbi = Singleton<MoneyData>.Instance.GetMoney(); // 当前拥有的金币
            // Stones and gold are summed as one total against adv_count, e.g. 2 stones and 4 gold
            // meet a requirement of 5.
            return chiyu + jinbi >= advLimit;
        }


        private bool IsCanAutoAdvance()
        {
            Horse_info info = Singleton<HorseData>.Instance.GetHorse();

            int chiyu = Singleton<MoneyData>.Instance.GetHorseAdvanceStone();  // 当前拥有的赤羽
            int advLimit = info.adv_count;  //本次进阶所需的赤羽数量
            int jinbi = Singleton<MoneyData>.Instance.GetMoney();  // 当前拥有的金币

            // With auto-buy on, a shortfall in stones can be covered by buying, so gold counts
            // too.
            if (_isAutoBuy)
            {
                return chiyu + jinbi >= advLimit;
            }

            return chiyu >= advLimit;
        }
    }
}
