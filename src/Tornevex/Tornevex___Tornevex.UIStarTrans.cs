/*
 * Runs a star-conversion panel: it shows the player's star count and a rate, and on request spends
 * all stars in one server call. It then reveals each returned equipment icon in turn. A successful
 * reply stores the ids and starts a timer that calls ShowIcons every dTimes seconds. Each tick
 * with icons left plays the e_star animation, whose end callback ShowChanges reveals the next icon
 * and advances iIndex. Once every icon is shown, the timer stops; if no stars remain, btnGo is
 * rebound to close the panel and invoke the callback passed to OnInit.
 */
using XLua;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class UIStarTrans : UIPanel
    {
        /// <summary>
        /// Callback given to OnInit and invoked by ShowManage after the panel closes.
        /// </summary>
        private ShowCallBack _cbShow;
        private Timer _timer;
        /// <summary>
        /// Seconds between reveal ticks, set to 1.5 in the constructor before the bridge check.
        /// </summary>
        private double dTimes;
        /// <summary>
        /// Index of the next icon to reveal in iconList. It is reset to 0 on each successful reply
        /// and advanced only by ShowChanges.
        /// </summary>
        private int iIndex;
        private List<int> iconList;
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_InitPrefabPath;
        private static XLua.DelegateBridge __Hotfix0_BindListeners;
        private static XLua.DelegateBridge __Hotfix0_OnStart;
        private static XLua.DelegateBridge __Hotfix0_OnInit;
        private static XLua.DelegateBridge __Hotfix0_OnBtnClose;
        private static XLua.DelegateBridge __Hotfix0_InitUI;
        private static XLua.DelegateBridge __Hotfix0_OnTrans;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_MagicBatchDJ;
        private static XLua.DelegateBridge __Hotfix0_ShowIcons;
        private static XLua.DelegateBridge __Hotfix0_ShowChanges;
        private static XLua.DelegateBridge __Hotfix0_ShowManage;

        public UIStarTrans() : base()
        {
            this.dTimes = 1.5;
            XLua.DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
                bridge.__Gen_Delegate_Imp4(this);
        }
        protected override void InitPrefabPath () {
        XLua.DelegateBridge bridge = __Hotfix0_InitPrefabPath;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            this.prefab_path = "UI/Equip/";
            this.prefab_name = "UIStar";
        }
        
        protected override void BindListeners () {
        XLua.DelegateBridge bridge = __Hotfix0_BindListeners;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            this.BindListener("btnClose", this.OnBtnClose, EventTriggerType.PointerClick);
        }
        
        protected override void OnStart () {
        XLua.DelegateBridge bridge = __Hotfix0_OnStart;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            Debuger.Log("[UIStarTrans] OnStart");
            // The star animation is hidden at start so it plays only when ShowIcons activates it.
            this.FindObject("e_star").GetComponent<Animator>().gameObject.SetActive(false);
        }
        
        public virtual void OnInit (ShowCallBack sCB) {
        XLua.DelegateBridge bridge = __Hotfix0_OnInit;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp12(this, sCB);
            return;
        }
        
            Debuger.Log("[UIStarTrans OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");
            AnimationComp ac = this.FindObject("e_star").GetComponent<AnimationComp>();
            // The animation's end callback is set here, so ShowChanges runs each time e_star
            // finishes. That callback is what advances iIndex.
            ac.EndCallBack = this.ShowChanges;
            this._cbShow = sCB;
            this.InitUI();
        }
        
        private void OnBtnClose (BaseEventData eventData) {
        XLua.DelegateBridge bridge = __Hotfix0_OnBtnClose;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp12(this, eventData);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }
        
        private void InitUI () {
        XLua.DelegateBridge bridge = __Hotfix0_InitUI;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            this.FindObject("EquipIcon/imgIcon").SetActive(false);
            this.FindObject("EquipIcon/plan_star").SetActive(false);
            Text starText = this.FindObject("txt_Number").GetComponent<Text>();
            int star = Singleton<MoneyData>.Instance.GetStar();
            starText.text = star.ToString();

            this.FindObject("btnGo/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Magic_Star_1");
            // The single-conversion rate is shown as a percentage with scale 1000 and inserted
            // into the second description line.
            BigInteger rate = Singleton<EquipData>.Instance.GetStarSingleRate();
            string percent = GameUtils.Number2Percent(rate, 1000);
            this.FindObject("txt1").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Star_Trans_Desc_1") + "\n" + string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Star_Trans_Desc_2"), percent);
            BindListener(this.FindObject("btnGo"), this.OnTrans);
        }
        
        private void OnTrans () {
        XLua.DelegateBridge bridge = __Hotfix0_OnTrans;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_common_click");
            var req = new cs.C2S_MagicBatchDJ();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            // The request asks to convert the player's whole current star count in one call.
            req.num = Singleton<MoneyData>.Instance.GetStar();
            Singleton<NetManager>.Instance.Send<cs.C2S_MagicBatchDJ>(req);
            Singleton<PopManager>.Instance.ShowWaiting();
        }
        
        public void on_S2C_MagicBatchDJ (cs.S2C_MagicBatchDJ data) {
        XLua.DelegateBridge bridge = __Hotfix0_on_S2C_MagicBatchDJ;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp12(this, data);
            return;
        }
        
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0) {
                // btnGo stays disabled while icons are revealed; ShowIcons enables it again after
                // the last one.
                this.FindObject("btnGo").GetComponent<Button>().interactable = false;
                this.iIndex = 0;
                this.iconList = data.ids;
                // The timer is created on the first success. On later successes the same stopped
                // timer is added back only if TimeUtils no longer holds it, so it is not
                // registered twice.
                if (this._timer == null) {
                    this._timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, this.dTimes, this.ShowIcons, true).Triggle();
                } else if (!Singleton<TimeUtils>.Instance.HaveTimer(this._timer)) {
                    Singleton<TimeUtils>.Instance.AddTimer(this._timer);
                }
            }
        }
        
        private void ShowIcons (int times) {
        XLua.DelegateBridge bridge = __Hotfix0_ShowIcons;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp145(this, times);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_star_transfrom");
            int length = this.iconList.Count;
            // When icons remain, the icon image is hidden and the animation started; the icon
            // reappears only in ShowChanges.
            if (this.iIndex < length) {
                this.FindObject("e_star").GetComponent<Animator>().gameObject.SetActive(true);
                this.FindObject("EquipIcon/imgIcon").SetActive(false);
            } else {
                // All icons are shown: the timer stops, and the count is re-read from MoneyData
                // rather than computed.
                if (this._timer != null) {
                    this._timer.Stop();
                }
                this.FindObject("btnGo").GetComponent<Button>().interactable = true;  
                int remain = Singleton<MoneyData>.Instance.GetStar();
                this.FindObject("txt_Number").GetComponent<Text>().text = remain.ToString();
                // With no stars left, btnGo gets the second label and is bound to ShowManage
                // instead of OnTrans.
                if (remain == 0) {
                    this.FindObject("btnGo/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Magic_Star_2");
                    BindListener(this.FindObject("btnGo"), this.ShowManage);
                }
            }
        }
        
        private void ShowChanges () {
        XLua.DelegateBridge bridge = __Hotfix0_ShowChanges;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            this.FindObject("EquipIcon/imgIcon").SetActive(true);
            // Reads the icon at iIndex before incrementing it. ShowIcons only starts the animation
            // while iIndex is below the list length.
            int icon = this.iconList[this.iIndex];
            Equip_info config = Equip_info.Get(icon);
            this.FindObject("EquipIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(config.icon);
            this.iIndex ++;
            int length = this.iconList.Count;
            // Estimated count during the reveal: current stars plus icons not yet revealed. For
            // example, with 0 stars, 5 ids and iIndex 2 after this step, it shows 3.
            int remain = Singleton<MoneyData>.Instance.GetStar() + length - this.iIndex;
            Text starText = this.FindObject("txt_Number").GetComponent<Text>();
            starText.text = remain.ToString();  
            this.FindObject("e_star").GetComponent<Animator>().gameObject.SetActive(false);
        }
        
        private void ShowManage () {
        XLua.DelegateBridge bridge = __Hotfix0_ShowManage;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            this.CloseSelf();
            // The callback gets null as event data.
            this._cbShow(null);
        }

        /// <summary>
        /// The XLua CSharpCallLua attribute lets a Lua function be supplied where this delegate
        /// type is expected.
        /// </summary>
        [XLua.CSharpCallLua]
        public delegate void ShowCallBack(BaseEventData eventData);
    }
}
