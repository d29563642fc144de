/*
 * Builds and keeps up to date a single-column scrolling panel of rows for the player's owned
 * partners plus one row each for horse, fashion, reborn, familiar and skill. Each row is keyed by
 * a string made of a one-letter kind prefix and a number; that key picks the row's prefab in
 * ProfabCreator, its sort weight in GetPowerById and its fill method in FillUnit. OnInit registers
 * event listeners that redraw single rows by key or animate the damage totals, then fills the
 * header and creates the scroll view, then starts a repeating timer. Redraw requests from game
 * events, the level-up button and the partner switch all go through scrollViewAsync, so it must
 * exist before any of them fire.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;

namespace Tornevex
{
    /// <summary>
    /// Panel class; the prefab fields below hold the row templates handed to the scroll view by
    /// kind prefix.
    /// </summary>
    public class UIBB : UIPanel
    {
        /// <summary>
        /// Created in InitBBUI; every Refresh/GetUnit/Add/Sort call in this class goes through it,
        /// so handlers that run before InitBBUI would hit a null reference.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Row templates loaded once in the constructor and returned by ProfabCreator; each is the
        /// asset cast to GameObject, so a missing or non-GameObject asset leaves the field null.
        /// </summary>
        private GameObject BBUnitProfab;
        private GameObject HorseUnitProfab;
        private GameObject FashionUnitProfab;
        private GameObject RebornUnitProfab;
        private GameObject BeautyUnitProfab;
        private GameObject SkillUnitProfab;
        /// <summary>
        /// Loads all six row templates from prefab_path, which InitPrefabPath sets to "UI/BB/". The
        /// reborn row uses the asset named "SkillUnit" and the skill row "SkillUnit2".
        /// </summary>
        public UIBB() : base()
        {
            BBUnitProfab = GameUtils.LoadObject(prefab_path, "BBUnit") as GameObject;
            HorseUnitProfab = GameUtils.LoadObject(prefab_path, "HorseUnit") as GameObject;
            FashionUnitProfab = GameUtils.LoadObject(prefab_path, "FashionUnit_bb") as GameObject;
            RebornUnitProfab = GameUtils.LoadObject(prefab_path, "SkillUnit") as GameObject;
            BeautyUnitProfab = GameUtils.LoadObject(prefab_path, "BeautyUnit") as GameObject;
            SkillUnitProfab = GameUtils.LoadObject(prefab_path, "SkillUnit2") as GameObject;
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/BB/";
            prefab_name = "UIBB";
        }

        /// <summary>
        /// Both paths are relative to the panel's prefab root; the switch button cycles the
        /// level-up multiplier.
        /// </summary>
        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
            BindListener("bg/bg_top2/btnSwitch", OnChangeTime);
        }

        /// <summary>
        /// Adds a component that toggles between full-screen and compact layouts, starting from and
        /// writing back to PetData.isFullScreen so the choice carries over between openings; its
        /// close action goes through OnBtnClose to keep the close sound.
        /// </summary>
        protected override void OnStart()
        {
            Debuger.Log("[UIBB] OnStart");
            SoundManager.Instance.PlaySound("ui_view_switch");
            PanelUpDownComp mUpDownComp = this.gameObject.AddComponent<PanelUpDownComp>();
            mUpDownComp.SetInitState(PetData.Instance.isFullScreen);
            mUpDownComp.SetUpDownButton(FindObject("bnt_up"), FindObject("bnt_dowm"));
            mUpDownComp.SetTweenCallBack((bool isFullScreen) =>
            {
                PetData.Instance.isFullScreen = isFullScreen;
            });
            mUpDownComp.SetCloseFunc(() => {
                OnBtnClose(null);
            });
        }

        /// <summary>
        /// Order matters here: listeners are registered first, then the header texts and
        /// last-damage fields are seeded, then the scroll view is built, then the timer starts. The
        /// listener lambdas read scrollViewAsync only when an event fires, so registering them
        /// before InitBBUI works as long as none of those events is dispatched during this method.
        /// </summary>
        public virtual void OnInit() {
            Debuger.Log("[UIBB OnInit]");
            // Cached so OnMaxLevelChange can tell whether the horse feature's open state has
            // changed since the panel opened.
            _isHorseOpen = HorseData.Instance.IsFunctionOpen();

            // DPS, partner and max-level changes all feed the animated damage numbers in the
            // header.
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_DPS, (object val) => {
                this.UpdateATKInfo();
            });
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_PARTNER, (object val) => {
                this.UpdateATKInfo();
            });
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_MAX_LEVEL, (object val) => {
                this.UpdateATKInfo();
            });
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_FAMILIAR, OnChangeFaliliar);

            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_MAIN_MENU_CLEAR, (object value) => {
                this.OnBtnClose(null);
            });

            // Current-level and reborn changes can change the reborn row's unlock state and
            // remaining count, so only "r1" is redrawn.
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_CUR_LEVEL, (object val) => {
                scrollViewAsync.Refresh("r1");
            });
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_REBORN, (object val) => {
                scrollViewAsync.Refresh("r1");
            });

            // Max level and the horse events below all redraw only the horse row "h1".
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_MAX_LEVEL, (object val) => {
                scrollViewAsync.Refresh("h1");
            });

            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_HORSE, (object val) => {
                scrollViewAsync.Refresh("h1");
            });
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_HORSE_LEVEL, (object val) => {
                scrollViewAsync.Refresh("h1");
            });
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_HORSE_LEVEL_STONE, (object val) => {
                scrollViewAsync.Refresh("h1");
            });
            EventManager.Instance.AddListener(gameObject, EM_Event.EVT_HORSE_ADVANCE_STONE, (object val) => {
                scrollViewAsync.Refresh("h1");
            });

            FillSwitchRate();
            FillATKInfo();
            InitBBUI();

            // Repeating timer whose callback re-evaluates whether the current partner's level-up
            // button is affordable; the handle is kept in _timer.
            _timer = TimeUtils.Instance.SetTimer(gameObject, 2, OnTimer, true); //刷新计时器
        }

        private void OnBtnClose(BaseEventData eventData) {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        /// <summary>
        /// Steps sIndex through sArr and wraps to zero; with a length of 3, index 2 becomes (2+1)%3
        /// = 0. An empty sArr makes the modulo divide by zero. The label and the current partner's
        /// cost texts are then redrawn for the new multiplier.
        /// </summary>
        private void OnChangeTime(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            PetData.Instance.sIndex = (PetData.Instance.sIndex + 1) % PetData.Instance.sArr.Length;
            FillSwitchRate();
            RefreshCost();
        }

        /// <summary>
        /// Keeps the level-up button in step with gold that changes outside this panel. It skips
        /// quietly when the scroll view or the current partner's row does not exist yet. Gold must
        /// be strictly greater than the cost, so gold exactly equal to the cost leaves the button
        /// disabled.
        /// </summary>
        public void OnTimer(int count)
        {
            if (null != scrollViewAsync) {
                object oId = "p" + PetData.Instance.GetCurPartnerId();
                GameObject unit = scrollViewAsync.GetUnit(oId);
                if (null != unit) {
                    int v = PetData.Instance.sArr[PetData.Instance.sIndex];
                    BigInteger cost = PetData.Instance.GetLvUpCost(v);
                    if (MoneyData.Instance.GetGold() > cost)
                    {
                        unit.transform.Find("fightPanel/Button").GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        unit.transform.Find("fightPanel/Button").GetComponent<Button>().interactable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Redraws only the cost, level step and damage gain on the current partner's row after the
        /// multiplier changes; unlike OnTimer it does not check for a missing row, so it needs that
        /// row to be present.
        /// </summary>
        private void RefreshCost()
        {
            object oId = "p" + PetData.Instance.GetCurPartnerId();
            GameObject unit = scrollViewAsync.GetUnit(oId);
            int v = PetData.Instance.sArr[PetData.Instance.sIndex];
            BigInteger cost = PetData.Instance.GetLvUpCost(v);
            unit.transform.Find("fightPanel/Button/imgLv/txtLv").GetComponent<Text>().text = "Lv+" + v;
            unit.transform.Find("fightPanel/Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost);
            int lv = PetData.Instance.GetLv();
            // The shown gain is the difference of base damage at the two levels; at level 10 with
            // a step of 5 it is GetPartnerBaseDps(15) minus GetPartnerBaseDps(10).
            unit.transform.Find("fightPanel/Button/txtATK").GetComponent<Text>().text = "+" + BigInteger.FormatNumStr(PetData.Instance.GetPartnerBaseDps(lv + v) - PetData.Instance.GetPartnerBaseDps(lv));
            if (MoneyData.Instance.GetGold() > cost)
            {
                unit.transform.Find("fightPanel/Button").GetComponent<Button>().interactable = true;
            }
            else
            {
                unit.transform.Find("fightPanel/Button").GetComponent<Button>().interactable = false;
            }
        }

        /// <summary>
        /// Writes the header numbers directly without animation and seeds the last-value fields
        /// that UpdateATKInfo animates from.
        /// </summary>
        private void FillATKInfo() {
            BigInteger partnerDps = PetData.Instance.GetPartnerDps(0);
            SetPartnerDpsText(partnerDps.ToNumStr());

            BigInteger totalDps = PlayerData.Instance.GetTotalDps();
            SetTotalDpsText(totalDps.ToNumStr());

            lastPartnerDps = PetData.Instance.GetPartnerDps(0);
            lastTotalDps = PlayerData.Instance.GetTotalDps();
        }

        /// <summary>
        /// Values last shown in the header; each UpdateATKInfo call animates from these to the new
        /// totals and then stores the new totals.
        /// </summary>
        private BigInteger lastPartnerDps;
        private BigInteger lastTotalDps;
        /// <summary>
        /// The previous value must be read before the field is overwritten, otherwise the animation
        /// would run from the new value to itself.
        /// </summary>
        private void UpdateATKInfo() {
            GameObject dpsTextObj = this.FindObject("bg/bg_top2/Image_box/txtBB").gameObject;
            BigInteger preDps = lastPartnerDps;
            BigInteger curDps = PetData.Instance.GetPartnerDps(0);
            lastPartnerDps = PetData.Instance.GetPartnerDps(0);
            GameUtils.TextNumAni(dpsTextObj, preDps, curDps, true);

            GameObject totalDpsTextObj = this.FindObject("bg/bg_top2/Image_box2/txtPeople").gameObject;
            preDps = lastTotalDps;
            curDps = PlayerData.Instance.GetTotalDps();
            lastTotalDps = PlayerData.Instance.GetTotalDps();
            GameUtils.TextNumAni(totalDpsTextObj, preDps, curDps, true);
        }


        private void SetPartnerDpsText(string num)
        {
            this.FindObject("bg/bg_top2/Image_box/txtBB").GetComponent<Text>().text = num;
        }

        private void SetTotalDpsText(string num) {
            this.FindObject("bg/bg_top2/Image_box2/txtPeople").GetComponent<Text>().text = num;
        }

        /// <summary>
        /// Shows the multiplier currently selected by sIndex, e.g. "X 10" when sArr[sIndex] is 10.
        /// </summary>
        private void FillSwitchRate() {
            this.FindObject("bg/bg_top2/btnSwitch/Text").GetComponent<Text>().text = "X " + PetData.Instance.sArr[PetData.Instance.sIndex];
        }

        /// <summary>
        /// Builds the row key list: one "p" key per owned partner in ownlist order, then the five
        /// fixed rows. The number after the prefix is parsed by FillUnit and GetPowerById; it is
        /// used as a partner id for "p" rows, and the other fill methods read their own current
        /// data instead.
        /// </summary>
        private void InitBBUI()
        {

            List<object> oIdList = new List<object>();
            foreach (int id in GlobalVar.Me.partnerData.ownlist)
            {
                oIdList.Add("p" + id);
            }
            oIdList.Add("h1");
            oIdList.Add("z1");
            oIdList.Add("r1");
            oIdList.Add("f25000");
            oIdList.Add("s1");

            GameObject shopListObj = this.gameObject.transform.Find("shopList").gameObject;
            scrollViewAsync = shopListObj.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(oIdList);
            scrollViewAsync.SetCreator(this.ProfabCreator);
            scrollViewAsync.SetHandler(this.FillUnit);
            scrollViewAsync.SetCompare(this.Compare);
            // Rows are ordered by Compare, which uses the weights from GetPowerById.
            scrollViewAsync.Sort(false);
        }

        /// <summary>
        /// Chooses the template from the first character of the key; an unknown prefix falls back
        /// to the partner template.
        /// </summary>
        public GameObject ProfabCreator(object oId) {
            string t = oId.ToString().Substring(0, 1);
            if (t == "p") {
                return BBUnitProfab;
            } else if (t == "h") {
                return HorseUnitProfab;
            } else if (t == "z") {
                return FashionUnitProfab;
            } else if (t == "r") {
                return RebornUnitProfab;
            } else if (t == "f") {
                return BeautyUnitProfab;
            }
            else if (t == "s")
            {
                return SkillUnitProfab;
            }
            return BBUnitProfab;
        }

        /// <summary>
        /// Returns the difference of the two weights, so a key with the smaller weight compares as
        /// the lesser one.
        /// </summary>
        public int Compare(object id1, object id2) {
            int cmp1 = this.GetPowerById(id1);
            int cmp2 = this.GetPowerById(id2);
            return cmp1 - cmp2;
        }

        /// <summary>
        /// Weights: the current partner gets 0; "h1" 100001, "z1" 200001, "r1" 300001, "f25000"
        /// 425000, "s1" 500001, and any other partner 450000 plus its id. Other partners fall
        /// between the familiar and skill rows only while their id is below 50001. A suffix that is
        /// not an integer makes Convert.ToInt32 throw.
        /// </summary>
        private int GetPowerById(object oId) {
            int cmp = 0;
            string t = oId.ToString().Substring(0, 1);
            int id = Convert.ToInt32(oId.ToString().Substring(1, oId.ToString().Length - 1));
            if (t == "p") {
                if (PetData.Instance.GetCurPartnerId() != id) {
                    cmp += 450000 + id;
                }
            }
            if (t == "h") {
                cmp += 100000 + id;
            }
            if (t == "z") {
                cmp += 200000 + id;
            }
            if (t == "r") {
                cmp += 300000 + id;
            }
            if (t == "f") {
                cmp += 400000 + id;
            }
            if (t == "s")
            {
                cmp += 500000 + id;
            }
            return cmp;
        }

        /// <summary>
        /// Dispatches by prefix; the parsed number is passed on, though only the partner fill uses
        /// it as an id. A key with an unknown prefix is left unfilled.
        /// </summary>
        public void FillUnit(GameObject unit, object oId) {
            string t = oId.ToString().Substring(0, 1);
            int id = Convert.ToInt32(oId.ToString().Substring(1, oId.ToString().Length - 1));
            if (t == "p") {
                this.FillParenerUnit(unit, id);
            }
            if (t == "h") {
                this.FillHorseUnit(unit, id);
            }
            if (t == "z") {
                this.FillFashionUnit(unit, id);
            }
            if (t == "r") {
                this.FillRebornUnit(unit, id);
            }
            if (t == "f") {
                this.FillFamiliarUnit(unit, id);
            }
            if (t == "s")
            {
                this.FillSkillUnit(unit, id);
            }
        }

        /// <summary>
        /// A partner row has two layouts on one prefab: the current partner shows fightPanel with
        /// its level, damage, level-up cost and skill progress, while any other partner shows
        /// showPanel with its speed, element and a switch button. Both panels are toggled
        /// explicitly because rows are redrawn in place when the current partner changes.
        /// </summary>
        private void FillParenerUnit(GameObject unit, int id)
        {
            Debuger.Log("处理partenner" + id);
            Pet_info pi = Pet_info.Get(id);
            if (PetData.Instance.GetCurPartnerId() == id)
            {
                unit.transform.Find("showPanel").gameObject.SetActive(false);
                unit.transform.Find("fightPanel").gameObject.SetActive(true);
                unit.transform.Find("BBIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(pi.icon);
                unit.transform.Find("fightPanel/Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("pet_info_name_" + id);
                unit.transform.Find("fightPanel/txtLv").GetComponent<Text>().text = "Lv." + PetData.Instance.GetLv();
                unit.transform.Find("fightPanel/txtATK").GetComponent<Text>().text = BigInteger.FormatNumStr(PetData.Instance.GetPartnerBaseDps(0));

                int v = PetData.Instance.sArr[PetData.Instance.sIndex];
                unit.transform.Find("fightPanel/Button/imgLv/txtLv").GetComponent<Text>().text = "Lv+" + v;
                BigInteger cost = PetData.Instance.GetLvUpCost(v);
                unit.transform.Find("fightPanel/Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost);
                int lv = PetData.Instance.GetLv();
                unit.transform.Find("fightPanel/Button/txtATK").GetComponent<Text>().text = "+" + BigInteger.FormatNumStr(PetData.Instance.GetPartnerBaseDps(lv + v) - PetData.Instance.GetPartnerBaseDps(lv));

                // An index of 0 hides the previous-skill icon entirely.
                int preIndex = PetData.Instance.GetPreSkillIndex();
                if (preIndex == 0)
                {
                    unit.transform.Find("fightPanel/imgRate1").gameObject.SetActive(false);
                }
                else
                {
                    unit.transform.Find("fightPanel/imgRate1").gameObject.SetActive(true);
                    unit.transform.Find("fightPanel/imgRate1").GetComponent<Image>().sprite = GameUtils.LoadSprite(PetData.Instance.GetBBSmallSkillIcon(preIndex));
                }

                int nxtIndex = PetData.Instance.GetNxtSkillIndex();
                int needLv = PetData.Instance.GetNxtSkillLv(nxtIndex);
                unit.transform.Find("fightPanel/imgRate2/Text_lvNumber").GetComponent<Text>().text = needLv.ToString();
                unit.transform.Find("fightPanel/imgRate2").GetComponent<Image>().sprite = GameUtils.LoadSprite(PetData.Instance.GetBBSmallSkillIcon(nxtIndex));
                GameObject btnObj = unit.transform.Find("fightPanel/Button").gameObject;

                BindListener(btnObj, () => {
                    this.OnBBLvUp();
                });
                if (MoneyData.Instance.GetGold() > cost)
                {
                    unit.transform.Find("fightPanel/Button").GetComponent<Button>().interactable = true;
                }
                else
                {
                    unit.transform.Find("fightPanel/Button").GetComponent<Button>().interactable = false;
                }
                BindListener(unit.transform.Find("BBIcon").gameObject, () => {
                    this.OnBBShow(id);
                });

                BindListener(unit, () => {
                    this.OnBBSkill(id);
                });
                // The end callback is set only once per row, so redraws leave the first one in
                // place; it hides Effect_Main after the glow animation ends, and OnBBLvUp turns
                // Effect_Main back on.
                if (null == unit.transform.Find("Effect_Main/Panellight/linght").GetComponent<AnimationComp>().EndCallBack) {
                    unit.transform.Find("Effect_Main/Panellight/linght").GetComponent<AnimationComp>().EndCallBack = () => {
                        unit.transform.Find("Effect_Main").gameObject.SetActive(false);
                    };
                }
            }
            else {
                unit.transform.Find("fightPanel").gameObject.SetActive(false);
                unit.transform.Find("showPanel").gameObject.SetActive(true);
                unit.transform.Find("BBIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(pi.icon);

                unit.transform.Find("showPanel/Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("pet_info_name_" + id);

                string desc = Singleton<LangData>.Instance.Get("client_lang_info_name_Pet_Desc_Speed");
                desc = string.Format(desc, (double)pi.e_click_speed);
                unit.transform.Find("showPanel/txt1").GetComponent<Text>().text = desc;

                // An element of 0 hides the element icons and rate and shows the no-damage text.
                if (pi.e_five_element == 0)
                {
                    unit.transform.Find("showPanel/imgPro").gameObject.SetActive(false);
                    unit.transform.Find("showPanel/imgBoss").gameObject.SetActive(false);
                    unit.transform.Find("showPanel/txtRate").gameObject.SetActive(false);
                    unit.transform.Find("showPanel/txtATK").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BB_No_Hurt"); ;
                }
                else {
                    unit.transform.Find("showPanel/imgPro").gameObject.SetActive(true);
                    unit.transform.Find("showPanel/imgBoss").gameObject.SetActive(true);
                    unit.transform.Find("showPanel/txtRate").gameObject.SetActive(true);
                    unit.transform.Find("showPanel/txtATK").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Hurt"); ;
                    // Picks the attribute slot from the element, capped at 5: element 3 gives
                    // 3+21-1 = 23, and element 7 is capped to 5 and gives 25.
                    int attr = System.Math.Min(pi.e_five_element, 5) + 21 - 1;
                    int ratio = BigInteger.ToInt32(pi.attribute.Get(attr));
                    // Integer division drops the remainder; a stored ratio of 1550 is shown as
                    // "15%".
                    unit.transform.Find("showPanel/txtRate").GetComponent<Text>().text = (ratio / 100) + "%";

                    unit.transform.Find("showPanel/imgPro").GetComponent<Image>().sprite = GameUtils.LoadSprite(PetData.Instance.GetElementIcon(pi.e_five_element));
                    unit.transform.Find("showPanel/imgBoss").GetComponent<Image>().sprite = GameUtils.LoadSprite(PetData.Instance.GetElementBossIcon(pi.e_five_element));
                }


                GameObject btnObj = unit.transform.Find("showPanel/Button").gameObject;
                BindListener(btnObj, () => {
                    this.OnChangeBB(id);
                });
                BindListener(unit, () => {
                    this.OnBBShow(id);
                });
            }
        }
        /// <summary>
        /// Nothing happens unless CostGold succeeds. The damage gain and the unlocked-skill list
        /// are computed before SetLv, because both need the level before the increase. The row is
        /// then redrawn, the glow effect turned on and a floating "+gain" text placed on the row.
        /// </summary>
        private void OnBBLvUp() {
            int v = PetData.Instance.sArr[PetData.Instance.sIndex];
            BigInteger cost = PetData.Instance.GetLvUpCost(v);
            if (MoneyData.Instance.CostGold(cost)) {
                SoundManager.Instance.PlayOneShot("ui_magic_levelup");
                int preLevel = PetData.Instance.GetLv();
                int level = preLevel + v;
                string lvUpNum = BigInteger.FormatNumStr(PetData.Instance.GetPartnerBaseDps(level) - PetData.Instance.GetPartnerBaseDps(preLevel));
                List<int> skillIdList = SkillData.Instance.GetUnlockSkill(PetData.Instance.GetLv(), level);
                PetData.Instance.SetLv(level);
                int curPartner = PetData.Instance.GetCurPartnerId();
                object oid = "p" + curPartner;
                GameObject unit = scrollViewAsync.GetUnit(oid);
                this.FillParenerUnit(unit, curPartner);
                unit.transform.Find("Effect_Main").gameObject.SetActive(true);
                
                GameObject hurtTextObj = Singleton<ResourcePool>.Instance.GetGameObject("UI/Common/", "HurtText4");
                Text hurtText = hurtTextObj.GetComponent<Text>();
                hurtText.text = "+" + lvUpNum;
                hurtTextObj.transform.SetParent(unit.transform, false);
                hurtTextObj.transform.localPosition = new Vector3(0, -50, 0);

                // When several skills unlock in one step, the skills row is redrawn and only the
                // last one in the list is announced.
                if (skillIdList.Count > 0)
                {
                    scrollViewAsync.Refresh("s1");
                    int index = skillIdList.Count - 1;
                    int skillId = skillIdList[index];
                    string skillOpen = Singleton<LangData>.Instance.Get("skill_info_name_" + skillId) + Singleton<LangData>.Instance.Get("client_lang_info_name_skill_Show_Unlock");
                    PopManager.Instance.ShowOpen(Skill_info.Get(skillId).icon, skillOpen, null);
                }

                
                // Dispatching EVT_PARTNER also reaches this panel's own listener, which animates
                // the header damage numbers.
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_PARTNER);
                BigInteger rmb = MoneyData.Instance.GetGold();
                string rmbStr = rmb.ToEString();
                // Sends the new level together with the gold balance left after the cost, as a
                // string.
                PetData.Instance.SendData(level, rmbStr);
                TaskData.Instance.AddBBUpTimes(PetData.Instance.sArr[PetData.Instance.sIndex]);
            }
        }

        // 更改出战BB回调
        private void OnShowCallBack(int type, int id)
        {
            // Type 1 redraws both the given partner's row and the current partner's row and
            // re-sorts, since the current partner's weight is 0. Type 2 adds a new row for the
            // given partner and re-sorts. Any other type is ignored.
            if (type == 1)
            {
                scrollViewAsync.Refresh("p" + id);
                scrollViewAsync.Refresh("p" + PetData.Instance.GetCurPartnerId());
                scrollViewAsync.Sort(false);
            }
            if (type == 2)
            {
                scrollViewAsync.Add("p" + id);
                scrollViewAsync.Sort(false);
            }
        }

        /// <summary>
        /// The old current id is captured before SetCurPartnerId, so both rows swap their layouts
        /// on redraw and the sort moves the new current partner to weight 0. The local state and
        /// rows change before the switch request is sent to the server.
        /// </summary>
        private void OnChangeBB(int id)
        {
            SoundManager.Instance.PlayOneShot("ui_partner_switch");
            Debuger.Log("[UIBB OnBBUnitBtn]" + id);
            int curp = PetData.Instance.GetCurPartnerId();
            PetData.Instance.SetCurPartnerId(id);
            scrollViewAsync.Refresh("p" + curp);
            scrollViewAsync.Refresh("p" + id);
            scrollViewAsync.Sort(false);

            cs.C2S_PartnerSwitch req = new cs.C2S_PartnerSwitch 
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                partner_id = id,
            };
            NetManager.Instance.Send(req);
            
        }

        private void OnBBShow(int id) {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Passes OnShowCallBack so the detail panel can report a switch or a newly owned
            // partner back to this list.
            GlobalVar.LayerUI.PushPanelVitualParent<UIBBShow>(id,1, new UIBBShow.SetFightCallBack(OnShowCallBack));
        }

        private void OnBBSkill(int id) {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            GlobalVar.LayerUI.PushPanelVitualParent<UIBBSkill>(id);
        }

        // --- 伙伴 ---

        // --- 亲信 ---

        private void FillFamiliarUnit(GameObject unit, int id)
        {
            // The id argument is not used; the row shows the current familiar, or 25001 when no
            // familiar id above zero is set.
            Debuger.Log("处理familiar" + id);
            int curId = AttendantData.Instance.GetCurFamiliarId();
            if (curId <= 0)
            {
                curId = 25001;
            }

            Attendant_info info = Attendant_info.Get(curId);
            unit.transform.Find("Icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);

            // When open, the button is interactable for its look but its Button component is
            // disabled, so clicks are handled only by the listener on the whole row. When closed,
            // no click listener is bound by this call.
            if (AttendantData.Instance.IsFamiliarOpen())
            {
                unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("attendant_info_name_" + curId);
                unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                unit.transform.Find("Button").GetComponent<Button>().enabled = false;
                string add = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Add_Rate");
                double v = AttendantData.Instance.GetSingleAltarAddition(curId);
                add = string.Format(add, GameUtils.Number2Percent(v));
                unit.transform.Find("txtAdd").GetComponent<Text>().text = add;
                string t = Singleton<LangData>.Instance.Get("client_lang_info_name_Altar_Add_Rate_Total"); //"总加成:{0}%"
                double vt = AttendantData.Instance.GetAllAltarAddition();
                t = string.Format(t, GameUtils.Number2Percent(vt));
                unit.transform.Find("txtTotalAdd").GetComponent<Text>().text = t;

                BindListener(unit, () => {
                    this.OnFaliliarShow(curId);
                });
            }
            else
            {
                unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Familiar_Desc");
                unit.transform.Find("Button").GetComponent<Button>().interactable = false;
            }
        }

        private void OnFaliliarShow(int id)
        {
            GlobalVar.LayerUI.PushPanelVitualParent<UIFamiliarShow>(id);
        }

        /// <summary>
        /// Redraws only the familiar row, whose key is fixed as "f25000".
        /// </summary>
        private void OnChangeFaliliar(object param) {
            Debuger.Log("[UIBB OnChangeFaliliar]" + param);
            scrollViewAsync.Refresh("f25000");
        }

        private bool _isHorseOpen;
        private Timer _timer;

        /// <summary>
        /// Redraws the horse row only when the horse feature's open state differs from the value
        /// captured in OnInit.
        /// </summary>
        public void OnMaxLevelChange()
        {
            if (_isHorseOpen != HorseData.Instance.IsFunctionOpen())
            {
                scrollViewAsync.Refresh("h1");
            }
        }

        // --- 技能 ---
        private void FillSkillUnit(GameObject unit, int id)
        {
            // The id argument is not used; the row always shows the skill from GetShowSkillId.
            Debuger.Log("处理skill");
            int curLevel = PetData.Instance.GetLv();
            int skillId = PetData.Instance.GetShowSkillId();
            Skill_info info = Skill_info.Get(skillId);

            // Locked while the unlock level is above the partner level; with level_unlock 50 and
            // level 40 the mask and lock show and txt2 states level 50.
            bool isLock = info.level_unlock > curLevel;
            unit.transform.Find("Icon/Img_mask").gameObject.SetActive(isLock);
            unit.transform.Find("Icon/Img_lock").gameObject.SetActive(isLock);
            unit.transform.Find("Icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);

            unit.transform.Find("skillpanel/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("skill_info_name_" + skillId);
            unit.transform.Find("skillpanel/txtDesc1").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("skill_info_desc_" + skillId);

            if(isLock)
            {
                unit.transform.Find("skillpanel/txt2").gameObject.SetActive(true);
                Transform t = unit.transform.Find("skillpanel/txt2");
                t.GetComponent<Text>().text = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Unlock"), info.level_unlock);
            }
            else
            {
                unit.transform.Find("skillpanel/txt2").gameObject.SetActive(false);

            }

            BindListener(unit, () => {
                this.OnSkillShow();
            });
        }

        private void OnSkillShow()
        {
            GlobalVar.LayerUI.PushPanelVitualParent<UISkill>();
        }

        // --- 骑宠 ---
        private void FillHorseUnit(GameObject unit, int id)
        {
            // The level-up button always gets the open-horse listener but is clickable only when
            // the feature is open; a click on the whole row is bound only when open.
            Horse_info info = HorseData.Instance.GetHorse();
            int curLevel = HorseData.Instance.GetHorseLevel();
            bool isOpen = HorseData.Instance.IsFunctionOpen();

            Button btn = UIPanel.FindObject(unit, "fightPanel/Button").GetComponent<Button>();
            BindListener(UIPanel.FindObject(unit, "fightPanel/Button"), OnOpenHorse);
            btn.interactable = isOpen;

            if (isOpen)
            {
                BindListener(unit, OnOpenHorse);
                SetTextValue(unit, "fightPanel/Image_name_bg/txtName", Singleton<LangData>.Instance.Get("horse_info_name_" + info.id));
            }
            else
            {
                SetTextValue(unit, "fightPanel/Image_name_bg/txtName", Singleton<LangData>.Instance.Get("client_lang_info_name_Horse"));
            }

            SetImage(unit, "HorseIcon/imgIcon", info.icon);
            SetTextValue(unit, "fightPanel/txtLv", "Lv." + curLevel + "/" + info.level_max);
 
            // When closed, the level text set just above is replaced with the required opening
            // level.
            if (!isOpen)
            {
                string desc = Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open");
                desc = string.Format(desc, GameConst_info.GetIntValue("HORSE_OPEN_LEVEL"));

                SetTextValue(unit, "fightPanel/txtLv", desc);
            }

            int level = HorseData.Instance.GetHorseLevel();
            // Shows the PVP bonus for the current horse level as a percentage.
            double addPVPRatio = HorseData.Instance.GetLevelAddPVPRatio(level);
            SetTextValue(unit, "fightPanel/txtATK", "+" + GameUtils.Number2Percent(addPVPRatio));
            unit.transform.Find("Image").gameObject.SetActive(HorseData.Instance.IsShowRedDot());
        }

        private void OnOpenHorse()
        {
            GlobalVar.LayerUI.PushPanelVitualParent<UIHorse>();
        }


        // --- 转生 ---
        private void FillRebornUnit(GameObject unit, int id)
        {
            // The reborn row shares its prefab with the skill layout, so samsaraPanel is turned on
            // and skillpanel off on each fill.
            int curLevel = LevelData.Instance.GetCurLevel();
            int unlodLevel = RebornData.Instance.GetUnlockLevel();

            unit.transform.Find("samsaraPanel").gameObject.SetActive(true);
            unit.transform.Find("skillpanel").gameObject.SetActive(false);
            unit.transform.Find("Icon/Img_mask").gameObject.SetActive(unlodLevel > curLevel);
            unit.transform.Find("Icon/Img_lock").gameObject.SetActive(unlodLevel > curLevel);

            int skillId = System.Int32.Parse(GameConst_info.GetString("SKILL_REBORN_INDEX"));
            Skill_info info = Skill_info.Get(skillId);
            unit.transform.Find("Icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);

            unit.transform.Find("samsaraPanel/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("skill_info_name_" + skillId);
            unit.transform.Find("samsaraPanel/txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("skill_info_desc_" + skillId);

            BindListener(unit.transform.Find("samsaraPanel/Button").gameObject, () =>
            {
                this.OnReborn();
            });

            // Three cases: reborns left but level too low shows the unlock level; otherwise
            // remaining/max is shown. With 2 reborns, level 80 and unlock 100 the text is "100"
            // and the button is disabled; at level 120 it shows "2/max" and is enabled; with 0
            // reborns it shows "0/max" and stays disabled.
            bool canRebornTimes = MoneyData.Instance.GetReborn() > 0;
            bool unlockReborn = (curLevel >= unlodLevel);
            if (canRebornTimes && !unlockReborn)
            {
                unit.transform.Find("samsaraPanel/txt1").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_UnlockLevel");
                unit.transform.Find("samsaraPanel/txtTime").GetComponent<Text>().text = unlodLevel.ToString();
            }
            else {
                unit.transform.Find("samsaraPanel/txt1").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_LeftTimes");
                unit.transform.Find("samsaraPanel/txtTime").GetComponent<Text>().text = MoneyData.Instance.GetReborn() + "/" + GameConst_info.GetValue("PLAYER_MAX_REBORN");//剩余转生数量
            }
            bool canReborn = (canRebornTimes && unlockReborn);
            unit.transform.Find("samsaraPanel/Button").GetComponent<Button>().interactable = canReborn;
            ResourceManager.SetActive(unit.transform.Find("Image"), RebornData.Instance.IsShowRedDot());
        }

        private void OnReborn()
        {
            GlobalVar.LayerUI.PushPanelVitualParent<UIReborn>();
        }

        // --- 皮肤 ---

        private void FillFashionUnit(GameObject unit, int id)
        {
            // The id argument is not used; the row shows the current fashion, with the total PVE
            // bonus in txtLv and the total PVP bonus in txtATK.
            int curId = FashionData.Instance.GetCurFashionId();
            Fashion_info info = Fashion_info.Get(curId);
            SetImage(unit, "Icon/ImgFashion/Image", info.icon);
            SetTextValue(unit, "fightPanel/Image_name_bg/txtName", Singleton<LangData>.Instance.Get("fashion_info_name_" + info.id));
            double pveRatio = FashionData.Instance.GetTotalPVEAddRatio();
            string pveStr = GameUtils.Number2Percent(pveRatio);
            SetTextValue(unit, "fightPanel/txtLv", "+" + pveStr);
            double pvpRatio = FashionData.Instance.GetTotalPVPAddRatio();
            string pvpStr = GameUtils.Number2Percent(pvpRatio);
            SetTextValue(unit, "fightPanel/txtATK", "+" + pvpStr);

            BindListener(unit, () =>
            {
                this.OnFashionShow();
            });
        }

        private void OnFashionShow()
        {
            GlobalVar.LayerUI.PushPanelVitualParent<UIFashion>();
        }

    }
}
