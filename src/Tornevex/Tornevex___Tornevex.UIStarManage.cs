/*
 * Drives a panel where the player picks one owned equipment entry from a five-column grid and
 * spends a free or paid "transfer" on it, then shows a flying star animation to each result.
 * OnInit sets up the part/all toggles, the empty detail view, the total count and the grid, in
 * that order; clicking a cell calls ShowDetails, which keeps the selected id in sIndex and
 * rebuilds the buttons. ChangeByFree or ChangeByMoney sends one request, records the mode in sType
 * and locks the close and transfer buttons. on_S2C_MagicBatchTransDJ either unlocks them at once
 * on failure or starts ShowEffects. The final callback of each animation unlocks the buttons again
 * and redraws every cell and the detail view.
 */
using XLua;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIStarManage : UIPanel
    {
        /// <summary>
        /// Grid of equipment cells. It is created only in FillStarList, so anything that calls
        /// GetUnit has to run after that.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Id of the selected equipment. 0 means nothing is selected, which shows the placeholder
        /// text and hides the detail and transfer panels; cell ids start at 1.
        /// </summary>
        private int sIndex;
        /// <summary>
        /// Mode of the last transfer request: 0 for paid and 1 for free. The response handler and
        /// the end of the animation read it to know which button to re-enable.
        /// </summary>
        private int sType;
        /// <summary>
        /// Each method first checks its static XLua bridge. When a bridge is set, the whole call is
        /// passed to it and the C# body below is skipped.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_InitPrefabPath;
        private static XLua.DelegateBridge __Hotfix0_BindListeners;
        private static XLua.DelegateBridge __Hotfix0_OnStart;
        private static XLua.DelegateBridge __Hotfix0_OnInit;
        private static XLua.DelegateBridge __Hotfix0_OnBtnClose;
        private static XLua.DelegateBridge __Hotfix0_InitToggleBtn;
        private static XLua.DelegateBridge __Hotfix0_InitUI;
        private static XLua.DelegateBridge __Hotfix0_FillCount;
        private static XLua.DelegateBridge __Hotfix0_SetTen;
        private static XLua.DelegateBridge __Hotfix0_SetAll;
        private static XLua.DelegateBridge __Hotfix0_FillStarList;
        private static XLua.DelegateBridge __Hotfix0_FillUnit;
        private static XLua.DelegateBridge __Hotfix0_ShowDetails;
        private static XLua.DelegateBridge __Hotfix0_ChangeByFree;
        private static XLua.DelegateBridge __Hotfix0_ChangeByMoney;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_MagicBatchTransDJ;
        private static XLua.DelegateBridge __Hotfix0_ShowEffects;
        private static XLua.DelegateBridge __Hotfix0_GetWaysPoints;
        private static XLua.DelegateBridge __Hotfix0_PlayEffects;

        public UIStarManage() : base()
        {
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
            this.prefab_name = "UIStarManage";
        }
        
        protected override void BindListeners () {
        XLua.DelegateBridge bridge = __Hotfix0_BindListeners;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            this.BindListener("btnClose", this.OnBtnClose);
        }
        
        protected override void OnStart () {
        XLua.DelegateBridge bridge = __Hotfix0_OnStart;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            Debuger.Log("[UIStarManage] OnStart");
        }
        
        public virtual void OnInit () {
        XLua.DelegateBridge bridge = __Hotfix0_OnInit;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            // Order matters here: InitUI runs while scrollViewAsync is still null, which works
            // only because sIndex is 0 and ShowDetails then never calls GetUnit. FillStarList
            // creates the grid last.
            SoundManager.Instance.PlayOneShot("ui_view_open");
            Debuger.Log("[UIStarManage OnInit]");
            this.InitToggleBtn();
            this.InitUI();
            this.FillCount();
            this.FillStarList();
        }
        
        private void OnBtnClose () {
        XLua.DelegateBridge bridge = __Hotfix0_OnBtnClose;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }
        
        private void InitToggleBtn () {
        XLua.DelegateBridge bridge = __Hotfix0_InitToggleBtn;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            // Both toggles take their saved EquipData flags before any listener is attached, so
            // these assignments do not trigger SetTen or SetAll.
            this.FindObject("Panel/Toggle_part").GetComponent<Toggle>().isOn = Singleton<EquipData>.Instance.isTen;
            this.FindObject("Panel/Toggle_all").GetComponent<Toggle>().isOn = Singleton<EquipData>.Instance.isAll;
            this.FindObject("Panel/Toggle_part").GetComponent<Toggle>().onValueChanged.AddListener(SetTen);
            this.FindObject("Panel/Toggle_all").GetComponent<Toggle>().onValueChanged.AddListener(SetAll);
        }
        
        private void InitUI () {
        XLua.DelegateBridge bridge = __Hotfix0_InitUI;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            // With sIndex at 0, ShowDetails(0, true) sees id equal to sIndex and keeps it at 0, so
            // the panel opens in the no-selection state.
            this.ShowDetails(this.sIndex, true);
        }
        
        private void FillCount () {
            int allCount = 0;
        XLua.DelegateBridge bridge = __Hotfix0_FillCount;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            Text costText = this.FindObject("moneyPanel/txtCost").GetComponent<Text>();
            // Shows the total from EquipData.GetStarAllCount in the money panel. The value is read
            // once, when the panel opens.
            allCount = Singleton<EquipData>.Instance.GetStarAllCount();
            costText.text = allCount.ToString();
        }
        
        void SetTen (bool isSelect) {
        XLua.DelegateBridge bridge = __Hotfix0_SetTen;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp22(this, isSelect);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // The flag is stored in EquipData before the cost is recalculated below, so the choice
            // persists across openings through InitToggleBtn.
            Singleton<EquipData>.Instance.isTen = isSelect;
            // Keeps the two toggles mutually exclusive. Setting the other toggle's isOn to false
            // fires that toggle's onValueChanged, so SetAll also runs, with false.
            if (isSelect) {
                this.FindObject("Panel/Toggle_all").GetComponent<Toggle>().isOn = false;
            }
            bool isOn = this.FindObject("Panel/Toggle_part").GetComponent<Toggle>().isOn;
            if (isSelect || !isOn) {
                int free = Singleton<MoneyData>.Instance.GetStarTrans();
                // The price label and the paid button's enabled state are refreshed only when no
                // free transfers remain. While free > 0 the free button is shown instead, and this
                // code leaves it untouched.
                if (free <= 0) {
                    // Cost is taken for the current selection and compared with the player's
                    // money. For example, with cost 50 and money 40 the label shows "-50" and the
                    // button is disabled.
                    int cost = Singleton<EquipData>.Instance.ChangeCost(this.sIndex);
                    this.FindObject("Panel/btnPanel/btn/txtCost").GetComponent<Text>().text = "-" + cost;
                    this.FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = (Singleton<MoneyData>.Instance.GetMoney() >= cost);
                }
            }
        }
        
        void SetAll (bool isSelect) {
        XLua.DelegateBridge bridge = __Hotfix0_SetAll;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp22(this, isSelect);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Mirror of SetTen for the "all" toggle. Selecting it clears the part toggle and
            // reprices the paid button for sIndex.
            Singleton<EquipData>.Instance.isAll = isSelect;
            if (isSelect) {
                this.FindObject("Panel/Toggle_part").GetComponent<Toggle>().isOn = false;
            }
            bool isOn = this.FindObject("Panel/Toggle_all").GetComponent<Toggle>().isOn;
            if (isSelect || !isOn) {
                int free = Singleton<MoneyData>.Instance.GetStarTrans();
                if (free <= 0) {
                    int cost = Singleton<EquipData>.Instance.ChangeCost(this.sIndex);
                    this.FindObject("Panel/btnPanel/btn/txtCost").GetComponent<Text>().text = "-" + cost;
                    this.FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = (Singleton<MoneyData>.Instance.GetMoney() >= cost);
                }
            }
        }
        
        private void FillStarList () {
        XLua.DelegateBridge bridge = __Hotfix0_FillStarList;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp4(this);
            return;
        }
        
            GameObject list = this.FindObject("starList");
            // The grid is five columns wide. PlayEffects lays its effect positions out on the same
            // five-column layout, so the two must stay in step.
            this.scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            this.scrollViewAsync.SetCols(5);
            // Cells are fed from the equipment config collection, and FillUnit is called with each
            // cell's id as an object.
            this.scrollViewAsync.SetDatas<Equip_info>(Singleton<EquipData>.Instance.GetAllEquipConfigs());
            this.scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Equip/", "EquipIcon"));
            this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.FillUnit));
        }
        
        private void FillUnit (GameObject unit, object id) {
        XLua.DelegateBridge bridge = __Hotfix0_FillUnit;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp19(this, unit, id);
            return;
        }
        
            {
                // The handler receives the id boxed as object, so it is unboxed to int here.
                // ShowEffects' refresh loop passes dictionary keys through this same path.
                int tmpId = (int) id;
                bool isHave = Singleton<EquipData>.Instance.IsHaveEquip(tmpId);
                int starLv = Singleton<EquipData>.Instance.GetStarLv(tmpId);
                // A mask covers equipment the player does not own. The gray frame appears at star
                // level 0, and the star badge and normal frame appear above 0.
                unit.transform.Find("Panel_mask").gameObject.SetActive(!isHave);
                unit.transform.Find("ImgGrayFrame").gameObject.SetActive(starLv <= 0);
                unit.transform.Find("plan_star").gameObject.SetActive(starLv > 0);
                unit.transform.Find("ImgFrame").gameObject.SetActive(starLv > 0);
                // Only the cell whose id equals sIndex is highlighted. Redrawing all cells
                // therefore keeps the highlight consistent with the selection.
                unit.transform.Find("ImgBright").gameObject.SetActive(tmpId == this.sIndex);
                unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Equip_info.Get(tmpId).icon);
                if (starLv > 0) {
                    unit.transform.Find("plan_star/txtNum").GetComponent<Text>().text = starLv.ToString();
                }
                
                // Clicking a cell calls ShowDetails with the default isChange true, so clicking
                // the selected cell again clears the selection.
                BindListener(unit, () => {
                    this.ShowDetails(tmpId);
                });      
            }
        }
        
        private void ShowDetails (int id, bool isChange = true) {
        XLua.DelegateBridge bridge = __Hotfix0_ShowDetails;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp187(this, id, isChange);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_card_click");
            // The previous highlight is cleared before sIndex may change; with no selection there
            // is no cell to look up.
            if (this.sIndex != 0) {
                var last = this.scrollViewAsync.GetUnit(this.sIndex);
                last.transform.Find("ImgBright").gameObject.SetActive(false);
            }
            if (isChange) {
                // Toggle rule: if sIndex is 7 and id 7 is clicked, sIndex becomes 0; if id 3 is
                // clicked, sIndex becomes 3. With isChange false, sIndex stays the same, which
                // lets callers redraw without toggling.
                this.sIndex = (id == this.sIndex) ? 0 : id;
            }
            if (this.sIndex == 0) {
                this.FindObject("txt1").SetActive(true);
                this.FindObject("ImgEquip").SetActive(false);
                this.FindObject("Panel").SetActive(false);
            } else {
                var unit = this.scrollViewAsync.GetUnit(this.sIndex);
                unit.transform.Find("ImgBright").gameObject.SetActive(true);
                this.FindObject("txt1").SetActive(false);
                this.FindObject("ImgEquip").SetActive(true);

                var config = Equip_info.Get(id);
                int lv = Singleton<EquipData>.Instance.GetStarLv(id);
                // Name, level and bonus are looked up by the passed id, which equals sIndex in
                // this branch. The bonus shown is the star attack rate minus 1, formatted by
                // Number2Percent with scale 1000.
                this.FindObject("ImgEquip/txtEquipName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("magic_info_name_" + id);
                this.FindObject("ImgEquip/txtNuber").GetComponent<Text>().text = "x" + lv;
                this.FindObject("ImgEquip/txtDpss").GetComponent<Text>().text = "+ " + GameUtils.Number2Percent(Singleton<EquipData>.Instance.GetStarATKRate(id) - 1, 1000);

                // Equipment at star level 0 shows its details but no transfer panel.
                if (lv == 0) {
                    this.FindObject("Panel").SetActive(false);
                } else {   
                    this.FindObject("Panel").SetActive(true);
                    int free = Singleton<MoneyData>.Instance.GetStarTrans();
                    // Free transfers take priority. While any remain, only the free button is
                    // shown and its label gets the remaining count; otherwise the paid button
                    // shows its cost.
                    if (free > 0) {
                        this.FindObject("Panel/btnPanel/btn").SetActive(false);
                        this.FindObject("Panel/btnPanel/btnFree").SetActive(true);
                        Text textNum = this.FindObject("Panel/btnPanel/btnFree/TextNumber").GetComponent<Text>();
                        textNum.text = string.Format(Singleton<LangData>.Instance.Get ("client_lang_info_name_Magic_Trans"), free);
                        BindListener(this.FindObject("Panel/btnPanel/btnFree"), () => {
                            ChangeByFree(id);
                        });
                    } else {
                        this.FindObject("Panel/btnPanel/btn").SetActive(true);
                        this.FindObject("Panel/btnPanel/btnFree").SetActive(false);
                        int cost = Singleton<EquipData>.Instance.ChangeCost(id);
                        this.FindObject("Panel/btnPanel/btn/txtCost").GetComponent<Text>().text = "-" + cost;
                        BindListener(this.FindObject("Panel/btnPanel/btn"), () => {
                            ChangeByMoney(id);
                        });

                        // The paid button is enabled only when money covers the cost. The same
                        // check is repeated in SetTen and SetAll after a toggle change.
                        this.FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = (Singleton<MoneyData>.Instance.GetMoney() >= cost);
                    }
                }
            }
        }
        
        private void ChangeByFree (int id) {
        XLua.DelegateBridge bridge = __Hotfix0_ChangeByFree;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp145(this, id);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_common_click");
            SoundManager.Instance.PlayOneShot("ui_star_transfrom");
            
            // Id 25 is refused with a floating tip, and no request is sent.
            if (id == 25) {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get ("client_lang_info_name_UIStar_Dont"));
                return;
            } else {
                // The number to transfer comes from EquipData.ChangeFreeCount. sType is set to 1
                // before sending so the reply knows the free button was locked.
                int count = Singleton<EquipData>.Instance.ChangeFreeCount(id);
                this.sType = 1;
                var req = new cs.C2S_MagicBatchTransDJ ();
                req.oseq = Singleton<NetManager>.Instance.oseq;
                req.tm = Singleton<NetManager>.Instance.time;
                req.srcId = id;
                req.num = count;
                req.type = this.sType;
                Singleton<NetManager>.Instance.Send<cs.C2S_MagicBatchTransDJ>(req);
                Singleton<PopManager>.Instance.ShowWaiting();
                // Close and free buttons stay disabled until the reply arrives, or until the
                // animation ends on success.
                this.FindObject("btnClose").GetComponent<Button>().interactable = false;
                this.FindObject("Panel/btnPanel/btnFree").GetComponent<Button>().interactable = false;
            }
        }
        
        private void ChangeByMoney (int id) {
        XLua.DelegateBridge bridge = __Hotfix0_ChangeByMoney;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp145(this, id);
            return;
        }
        
            SoundManager.Instance.PlayOneShot("ui_common_click");
            SoundManager.Instance.PlayOneShot("ui_star_transfrom");
            
            if (id == 25) {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get ("client_lang_info_name_UIStar_Dont"));
                return;
            } else {
                // Paid counterpart of ChangeByFree: ChangeMoneyCount gives the number, and sType 0
                // marks the paid button as the one to unlock later.
                int count = Singleton<EquipData>.Instance.ChangeMoneyCount(id);
                this.sType = 0;
                var req = new cs.C2S_MagicBatchTransDJ ();
                req.oseq = Singleton<NetManager>.Instance.oseq;
                req.tm = Singleton<NetManager>.Instance.time;
                req.srcId = id;
                req.num = count;
                req.type = this.sType;
                Singleton<NetManager>.Instance.Send<cs.C2S_MagicBatchTransDJ>(req);
                Singleton<PopManager>.Instance.ShowWaiting();
                this.FindObject("btnClose").GetComponent<Button>().interactable = false;
                this.FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = false;
            }
        }
        
        public void on_S2C_MagicBatchTransDJ (cs.S2C_MagicBatchTransDJ data) {
        XLua.DelegateBridge bridge = __Hotfix0_on_S2C_MagicBatchTransDJ;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp12(this, data);
            return;
        }
        
            Singleton<PopManager>.Instance.CloseWaiting();
            // On success the buttons stay locked and the animation starts from the selected cell.
            // ret 0 is treated as success; any other value unlocks the locked transfer button and
            // the close button at once.
            if (data.ret == 0) {
                this.ShowEffects(this.sIndex, data.ids);
            } else {
                if (this.sType == 0) {
                    this.FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = true;
                } else {
                    this.FindObject("Panel/btnPanel/btnFree").GetComponent<Button>().interactable = true;
                }
                this.FindObject("btnClose").GetComponent<Button>().interactable = true;
            }
        }
        
        private void ShowEffects (int start, List<int> targets) {
        XLua.DelegateBridge bridge = __Hotfix0_ShowEffects;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp200(this, start, targets);
            return;
        }
        
            // At most the first 25 result ids are animated. Each target gets its own effect, path
            // and completion callback, so the refresh at the end of PlayEffects runs once per
            // target.
            int endLength = System.Math.Min(25, targets.Count);
            List<int> lstEnd = targets.GetRange(0, endLength);
            foreach (int end in lstEnd) {
                List<int> pList = GetWaysPoints(start, end);
                PlayEffects(pList);        
            }
        }
        
        private List<int> GetWaysPoints (int start, int end) {
        XLua.DelegateBridge bridge = __Hotfix0_GetWaysPoints;
        if (bridge != null)
        {
            return bridge.__Gen_Delegate_Imp413(this, start, end);
        }
        
            // Builds a path of exactly five ids: start, three random cells and the target.
            // PlayEffects reads indexes 0 to 4 and so depends on this count.
            List<int> pList = new List<int> ();
            pList.Add(start);
            int length = Singleton<EquipData>.Instance.GetAllEquipConfigs().Count;
            for (int i = 0; i < 3; i++) {
                // Unity's int Random.Range excludes its upper bound, so ids fall in 1 to the
                // config count. Ids equal to the start or the target are drawn again.
                int r = Random.Range(1, length + 1);
                while (r == start || r == end) {
                    r = Random.Range(1, length + 1);
                }
                pList.Add(r);
            }
            pList.Add(end);
            return pList;
        }
        
        private void PlayEffects (List<int> pList) {
        XLua.DelegateBridge bridge = __Hotfix0_PlayEffects;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp12(this, pList);
            return;
        }
        
            {
                int length = pList.Count;
                Vector3[] pArray = new Vector3[length];
                for (int i = 0; i < length; i++) {
                    int id = pList[i];
                    // Converts an id to a grid offset with 103 units per cell, centred on the
                    // middle of a five-wide grid. For example, id 1 gives col -2 and row 2, so
                    // (-206, 206); id 13 gives col 0 and row 0, the centre.
                    int col = (id - 1) % 5 - 2;
                    int row = -((id - 1) / 5 - 2);
                    pArray[i] = new Vector3(103 * col, 103 * row, 0);
                }
                // The effect is parented to starList without keeping world position, so the local
                // offsets above apply inside the grid.
                GameObject effect = GameUtils.Instantiate("UI/Equip/", "EffectStar1");
                effect.transform.SetParent(this.gameObject.transform.Find("starList"), false);
                effect.transform.localPosition = pArray[0];
                float mTime = 0.15f;
                float dTime = 0.2f;
                int lastId = pList[length - 1];
                // Four hops of 0.15 s each take the effect through pArray[1] to pArray[4]. Each
                // hop starts from the completion callback of the one before, with dTime used as
                // the completion delay.
                LeanTween.moveLocal(effect, pArray[1], mTime).setOnCompleteDelay(dTime, ()=>{
                    LeanTween.moveLocal(effect, pArray[2], mTime).setOnCompleteDelay(dTime, ()=>{ 
                        LeanTween.moveLocal(effect, pArray[3], mTime).setOnCompleteDelay(dTime, ()=>{
                            LeanTween.moveLocal(effect, pArray[4], mTime).setOnCompleteDelay(dTime, ()=>{
                                // After a final dTime pause the flying effect is destroyed and a
                                // second effect plays for 0.8 s on the target cell, lastId.
                                LeanTween.delayedCall(effect, dTime, ()=>{
                                    GameUtils.Destroy(effect);
                                    GameObject effect1 = GameUtils.Instantiate("UI/Equip/", "EffectStar2");
                                    GameObject icon = this.scrollViewAsync.GetUnit(lastId);
                                    effect1.transform.SetParent(icon.transform, false);
                                    effect1.transform.localPosition = new Vector3(0, 0, 0);
                                    LeanTween.delayedCall(effect1, 0.8f, ()=>{
                                        GameUtils.Destroy(effect1);
                                        // sType selects which transfer button to re-enable, the
                                        // one ChangeByMoney or ChangeByFree disabled.
                                        if (this.sType == 0) {
                                            this.FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = true;
                                        } else {
                                            this.FindObject("Panel/btnPanel/btnFree").GetComponent<Button>().interactable = true;
                                        }
                                        this.FindObject("btnClose").GetComponent<Button>().interactable = true;
                                        // Every cell is redrawn from current EquipData, since a
                                        // transfer can change ownership and star levels of several
                                        // entries.
                                        foreach (object ido in Singleton<EquipData>.Instance.GetAllEquipConfigs().Keys) {
                                            GameObject unit = this.scrollViewAsync.GetUnit(ido);
                                            this.FillUnit(unit, ido);
                                        }
                                        // If the selected entry's level fell to 0, ShowDetails(0)
                                        // ends with sIndex 0 and clears the selection. Otherwise
                                        // the detail view is redrawn with isChange false so the
                                        // selection is not toggled off.
                                        int lv = Singleton<EquipData>.Instance.GetStarLv(this.sIndex);
                                        if (lv == 0)
                                            this.ShowDetails(0);
                                        else
                                            this.ShowDetails(this.sIndex, false);
                                    });
                                });
                            });
                        });                    
                    });
                });
                
            }
        }
    }
}
