/*
 * Builds and keeps current a scrolling list of equips, each row able to be bought or levelled with
 * gold, plus two animated DPS totals and a multiplier toggle. OnInit recomputes the EquipData
 * tables and then fills the header and the list. It also subscribes to DPS, partner, star and
 * menu-clear events and starts a repeating timer that refreshes costs and button states. Purchases
 * and upgrades spend gold through MoneyData, write new levels to EquipData, and recompute attack
 * and cost tables. They then refill visible rows and persist the result with SendData. Rows are
 * looked up by equip id through ScrollViewAsync.GetUnit, so only rows that currently exist are
 * touched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;
using UnityEngine.Rendering;
namespace Tornevex 
{
    /// <summary>
    /// 神器界面
    /// </summary>
    public class UIEquip : UIPanel
    {
        /// <summary>
        /// List view created in InitEquipUI; it stays null until OnInit runs, which is why OnTimer
        /// and RefreshByStarChange check it first.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Handle for the repeating timer started at the end of OnInit that drives OnTimer.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Slide-in/out controller added in OnStart; TweenClose and DoTween both go through it.
        /// </summary>
        private PanelUpDownComp tweenComp;

        /// <summary>
        /// True after TweenClose and false after DoTween, so callers can tell which way the panel
        /// last tweened.
        /// </summary>
        public bool _isClose;

        /// <summary>
        /// Baseline for the partner DPS number animation; FillATKInfo sets it and UpdateATKInfo
        /// animates from it, then overwrites it.
        /// </summary>
        private BigInteger lastPartnerDps;
        /// <summary>
        /// Baseline for the total DPS number animation, kept the same way as lastPartnerDps.
        /// </summary>
        private BigInteger lastTotalDps;

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Equip/";
            this.prefab_name = "UIEquip";
        }

        protected override void BindListeners()
        {
            // The switch button cycles the level step multiplier used by every owned row.
            BindListener ("btnClose", OnBtnClose, EventTriggerType.PointerClick);
            BindListener("bg/bg_top2/btnSwitch", OnBtnSwitch, EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIEquip] OnStart");
            SoundManager.Instance.PlayOneShot("ui_view_switch");

            // The component starts in the full-screen state saved in EquipData, and its callback
            // writes each new state back there, so reopening the panel restores the last layout.
            tweenComp = gameObject.AddComponent<PanelUpDownComp>();
            tweenComp.SetInitState(Singleton<EquipData>.Instance.isFullScreen);
            tweenComp.SetUpDownButton(FindObject("bnt_up"), FindObject("bnt_dowm"));
            tweenComp.SetTweenCallBack((bool isFullScreen) => {
                Singleton<EquipData>.Instance.isFullScreen = isFullScreen;
            });
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIEquip OnInit]");

            // These recalculations must run before FillATKInfo and InitEquipUI, because row
            // filling reads ATKArr, allATK, costArr, addATKArr and skillArr.
            Singleton<EquipData>.Instance.CalAllATK();
            Singleton<EquipData>.Instance.CalAllCostAndAddATK();
            Singleton<EquipData>.Instance.CalAllSkillArr();

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_DPS, (val) => {
                UpdateATKInfo();
            });

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_PARTNER, (val) => {
                UpdateATKInfo();
            });

            // Only a null payload closes the panel; any non-null value leaves it open.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_MAIN_MENU_CLEAR, (value) => {
                if (value == null)
                {
                    TweenClose(false);
                }
            });

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_STAR_CHANGE, (param) => {
                RefreshByStarChange();
            });

            FillSwitchRate();
            FillATKInfo();
            InitEquipUI();

            // OnTimer is registered with an interval argument of 2 and true as its last argument,
            // keeping row prices and button states in step with gold that changes elsewhere.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 2, OnTimer, true);
        }

        /// <summary>
        /// Slides the panel closed and records it as closed; changeFull is passed straight to the
        /// tween component.
        /// </summary>
        public void TweenClose(bool changeFull)
        {
            tweenComp.TweenClose(changeFull);
            _isClose = true;
        }

        public void DoTween()
        {
            tweenComp.DoTween(true);
            _isClose = false;
        }

        /// <summary>
        /// Reprices every existing row on each timer tick. Owned equips show the cost for the
        /// current multiplier, costArr[id-1, sIndex], and are clickable only when gold is strictly
        /// greater. Unowned equips show GetLevelUpCost(id, 1, 0) and are clickable when gold is
        /// greater than or equal to it. Rows scrolled out of existence return null from GetUnit and
        /// are skipped.
        /// </summary>
        public void OnTimer(int count)
        {
            if (null == scrollViewAsync)
            {
                return;
            }
            // The loop walks the player's magic list, and each entry's id doubles as the row key
            // and as a 1-based index into the EquipData arrays.
            int len = GlobalVar.Me.magicData.magics.Count;
            for (int i = 0; i < len; i++)
            {
                MagicUnitInfo m = GlobalVar.Me.magicData.magics[i];
                if (Singleton<EquipData>.Instance.GetLv(m.id) > 0)
                {
                    GameObject unit = scrollViewAsync.GetUnit(m.id);
                    if (null == unit)
                    {
                        continue;
                    }
                    BigInteger cost = (BigInteger)Singleton<EquipData>.Instance.costArr[m.id-1, Singleton<EquipData>.Instance.sIndex];
                    unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost);
                    if (Singleton<MoneyData>.Instance.GetGold() > cost)
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                    }
                }
                else
                {
                    GameObject unit = scrollViewAsync.GetUnit(m.id);
                    if (null == unit)
                    {
                        continue;
                    }
                    BigInteger cost = Singleton<EquipData>.Instance.GetLevelUpCost(m.id, 1, 0);
                    unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost);
                    if (Singleton<MoneyData>.Instance.GetGold() >= cost)
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                    }
                }
            }
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            TweenClose(false);
        }

        /// <summary>
        /// Advances sIndex with wrap-around, for example with three entries in sArr, index 2
        /// becomes (2+1)%3 = 0. It then relabels the switch button and rewrites level step, cost,
        /// attack gain and clickability on every existing owned row. Unowned rows always show the
        /// index-0 price, so they are left untouched.
        /// </summary>
        private void OnBtnSwitch(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Singleton<EquipData>.Instance.sIndex = (Singleton<EquipData>.Instance.sIndex + 1) % Singleton<EquipData>.Instance.sArr.Length;
            FillSwitchRate();

            //刷整个列表
            int len = GlobalVar.Me.magicData.magics.Count;
            for (int i = 0; i < len; i++)
            {
                MagicUnitInfo m = GlobalVar.Me.magicData.magics[i];
                if (Singleton<EquipData>.Instance.GetLv(m.id) > 0)
                {
                    GameObject unit = scrollViewAsync.GetUnit(m.id);
                    if (null == unit)
                    {
                        continue;
                    }
                    unit.transform.Find("Button/imgLv/txtLv").GetComponent<Text>().text = "Lv+" + Singleton<EquipData>.Instance.sArr[Singleton<EquipData>.Instance.sIndex];
                    BigInteger cost = (BigInteger)Singleton<EquipData>.Instance.costArr[m.id - 1, Singleton<EquipData>.Instance.sIndex];
                    unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost);
                    unit.transform.Find("Button/txtATK").GetComponent<Text>().text = "+" + BigInteger.FormatNumStr(Singleton<EquipData>.Instance.addATKArr[m.id - 1, Singleton<EquipData>.Instance.sIndex].ToBigInteger());
                    if (Singleton<MoneyData>.Instance.GetGold() > cost)
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                    }
                    else
                    {
                        unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                    }
                }
            }
        }

        /// <summary>
        /// 填充攻击力信息
        /// </summary>
        private void FillATKInfo()
        {
            // Writes both totals directly without animation and records them as the starting
            // values for later UpdateATKInfo animations.
            BigInteger partDps = Singleton<PetData>.Instance.GetPartnerDps(0);
            SetPartnerDpsText(partDps.ToNumStr());
            BigInteger totalDps = Singleton<PlayerData>.Instance.GetTotalDps();
            SetTotalDpsText(totalDps.ToNumStr());

            lastPartnerDps = Singleton<PetData>.Instance.GetPartnerDps(0);
            lastTotalDps = Singleton<PlayerData>.Instance.GetTotalDps();
        }

        /// <summary>
        /// Animates each header number from the previous stored value to the current one, then
        /// stores the current value as the next baseline. The getter is called a second time for
        /// the baseline rather than reusing the local.
        /// </summary>
        private void UpdateATKInfo()
        {
            GameObject txt1 = FindObject("bg/bg_top2/Image_box/txtBB");
            BigInteger lastBB = lastPartnerDps;
            BigInteger partDps = Singleton<PetData>.Instance.GetPartnerDps(0);
            lastPartnerDps = Singleton<PetData>.Instance.GetPartnerDps(0);
            GameUtils.TextNumAni(txt1, lastBB, partDps, true);

            GameObject txt2 = FindObject("bg/bg_top2/Image_box2/txtPeople");
            BigInteger lastPeople = lastTotalDps;
            BigInteger totalDps = Singleton<PlayerData>.Instance.GetTotalDps();
            lastTotalDps = Singleton<PlayerData>.Instance.GetTotalDps();
            GameUtils.TextNumAni(txt2, lastPeople, totalDps, true);
        }

        private void SetPartnerDpsText(string num)
        {
            FindObject("bg/bg_top2/Image_box/txtBB").GetComponent<Text>().text = num;
        }

        private void SetTotalDpsText(string num)
        {
            FindObject("bg/bg_top2/Image_box2/txtPeople").GetComponent<Text>().text = num;
        }

        /// <summary>
        /// 填充倍率
        /// </summary>
        private void FillSwitchRate()
        {
            // The label shows the current multiplier entry, for example "X 10" when sArr[sIndex]
            // is 10.
            FindObject("bg/bg_top2/btnSwitch/Text").GetComponent<Text>().text = "X " + Singleton<EquipData>.Instance.sArr[Singleton<EquipData>.Instance.sIndex];
        }

        /// <summary>
        /// Sizes the list to the owned equips plus one extra row while any remain unowned, so the
        /// next purchasable equip is offered. For example, 5 owned of 20 gives 6 rows, and 20 of 20
        /// gives 20. It then attaches the list to shopList with one column, the EquipUnit prefab
        /// and FillEquipUnit as the row filler, and scrolls to the bottom.
        /// </summary>
        private void InitEquipUI()
        {
            int len = Singleton<EquipData>.Instance.GetHadEquipCount();
            if (Singleton<EquipData>.Instance.GetAllEquipCount() > len)
            {
                len += 1;
            }

            GameObject shopList = FindObject("shopList");
            scrollViewAsync = shopList.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(1, len);
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Equip/", "EquipUnit") as GameObject);
            scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(FillEquipUnit));
            scrollViewAsync.ScrollToBottom();
        }

        /// <summary>
        /// 填充神器物体
        /// </summary>
        /// <param name="unit">商店物体</param>
        private void FillEquipUnit(GameObject unit, object id)
        {
            int eId = (int)id;
            FillUnitPart1(unit, eId);
            FillUnitPart2(unit, eId);
        }

        /// <summary>
        /// Fills the parts of a row that do not depend on level: icon, star badge (hidden at star
        /// level 0), click-for-details listener and the effect-end callback.
        /// </summary>
        private void FillUnitPart1(GameObject unit, int eId)
        {
            Equip_info e = Equip_info.Get(eId);
            //填充图片
            unit.transform.Find("EquipIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(e.icon);

            int starLv = Singleton<EquipData>.Instance.GetStarLv(eId);
            if (starLv == 0)
            {
                unit.transform.Find("EquipIcon/plan_star").gameObject.SetActive(false);
            }
            else
            {
                unit.transform.Find("EquipIcon/plan_star").gameObject.SetActive(true);
                unit.transform.Find("EquipIcon/plan_star/txtNum").GetComponent<Text>().text = starLv.ToString();
            }
            //填充监听
            UIPanel.BindListener(unit, () => { ShowDetails(eId); });

            //填充特效播放完毕回调
            AnimationComp animComp = unit.transform.Find("Effect_Main/Panellight/linght").GetComponent<AnimationComp>();
            // The end callback is assigned only when none exists. A reused row keeps its first
            // callback, which hides Effect_Main on that same row object once the light animation
            // finishes.
            if (null == animComp.EndCallBack)
            {
                animComp.EndCallBack = () =>
                {
                    unit.transform.Find("Effect_Main").gameObject.SetActive(false);
                };
            }
        }

        /// <summary>
        /// Fills the level-dependent parts of a row: name with attack share, level, attack, up to
        /// two skill icons and the buy or upgrade button. Buy and upgrade call it again for every
        /// visible owned row after totals change, because each row's percentage depends on allATK.
        /// </summary>
        private void FillUnitPart2(GameObject unit, int eId)
        {
            int lvCount = Singleton<EquipData>.Instance.GetLv(eId);
            Equip_info e = Equip_info.Get(eId);
            //填充文字
            float ratio = BigInteger.FormatPercent(Singleton<EquipData>.Instance.ATKArr[eId - 1].ToBigInteger(), (BigInteger)Singleton<EquipData>.Instance.allATK);
            unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("magic_info_name_" + eId) + " (" + ((int)(ratio * 10000) / 100.0) + "%)";
            unit.transform.Find("txtLv").GetComponent<Text>().text = "Lv." + lvCount;
            unit.transform.Find("txtATK").GetComponent<Text>().text = BigInteger.FormatNumStr(Singleton<EquipData>.Instance.ATKArr[eId-1].ToBigInteger());
            //读取技能
            int num = int.Parse(GameConst_info.GetString("EQUIP_SKILL_COUNT"));
            // Slot 0 of skillArr holds the first skill id for this equip; 0 means no skill, so the
            // icon is hidden.
            int skID = Singleton<EquipData>.Instance.skillArr[eId-1, 0];
            if (skID == 0)
            {
                unit.transform.Find("imgRate1").gameObject.SetActive(false);
            }
            else
            {
                unit.transform.Find("imgRate1").gameObject.SetActive(true);
                if (skID <= num)
                {
                    int index = skID - 1;
                    unit.transform.Find("imgRate1").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<EquipData>.Instance.GetEquipSkillIcon(skID, (int)e.skType[index], (int)e.skValue[index]));
                }
                else
                {
                    unit.transform.Find("imgRate1").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<EquipData>.Instance.GetEquipSkillIcon(skID, 0, 0));
                }
            }
            // Second skill slot, handled the same way as the first.
            int skID2 = Singleton<EquipData>.Instance.skillArr[eId-1, 1];
            if (skID2 == 0)
            {
                unit.transform.Find("imgRate2").gameObject.SetActive(false);
            }
            else
            {
                unit.transform.Find("imgRate2").gameObject.SetActive(true);
                if (skID2 <= num)
                {
                    int index = skID2 - 1;
                    unit.transform.Find("imgRate2").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<EquipData>.Instance.GetEquipSkillIcon(skID2, (int)e.skType[index], (int)e.skValue[index]));
                }
                else
                {
                    unit.transform.Find("imgRate2").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<EquipData>.Instance.GetEquipSkillIcon(skID2, 0, 0));
                }
            }
            //填充按钮
            if (lvCount > 0)
            {
                unit.transform.Find("imgBgNew").gameObject.SetActive(false);
                unit.transform.Find("Button/Text_buy").gameObject.SetActive(false);
                unit.transform.Find("Button/imgLv").gameObject.SetActive(true);
                unit.transform.Find("e_new").gameObject.SetActive(false);
                int lv = Singleton<EquipData>.Instance.sArr[Singleton<EquipData>.Instance.sIndex];
                unit.transform.Find("Button/imgLv/txtLv").GetComponent<Text>().text = "Lv+" + lv;
                BigInteger cost = (BigInteger)Singleton<EquipData>.Instance.costArr[eId - 1, Singleton<EquipData>.Instance.sIndex];
                unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost);
                unit.transform.Find("Button/txtATK").GetComponent<Text>().text = "+" + BigInteger.FormatNumStr(Singleton<EquipData>.Instance.addATKArr[eId-1, Singleton<EquipData>.Instance.sIndex].ToBigInteger());
                //信息
                UIPanel.BindListener(unit.transform.Find("Button"), () => { OnUpLvEquip(eId); });
                if (Singleton<MoneyData>.Instance.GetGold() > cost)
                {
                    unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                }
                else
                {
                    unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                unit.transform.Find("imgBgNew").gameObject.SetActive(true);
                unit.transform.Find("Button/Text_buy").gameObject.SetActive(true);
                unit.transform.Find("Button/imgLv").gameObject.SetActive(false);
                unit.transform.Find("e_new").gameObject.SetActive(true);
                BigInteger cost = (BigInteger)Singleton<EquipData>.Instance.costArr[eId - 1, 0];
                unit.transform.Find("Button/txtMoney").GetComponent<Text>().text = "-" + BigInteger.FormatNumStr(cost);
                unit.transform.Find("Button/txtATK").GetComponent<Text>().text = "+" + BigInteger.FormatNumStr(Singleton<EquipData>.Instance.addATKArr[eId-1, 0].ToBigInteger());
                //信息
                UIPanel.BindListener(unit.transform.Find("Button"), () => { OnBuyEquip(eId); });
                if (Singleton<MoneyData>.Instance.GetGold() > cost)
                {
                    unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                }
                else
                {
                    unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                }
            }
        }

        /// <summary>
        /// Handles star changes by recomputing attack and cost tables, animating the header totals
        /// and refreshing star-sensitive text on visible owned rows. Skill arrays are not
        /// recomputed here.
        /// </summary>
        private void RefreshByStarChange()
        {
            Singleton<EquipData>.Instance.CalAllATK();
            Singleton<EquipData>.Instance.CalAllCostAndAddATK();
            UpdateATKInfo();

            if (null != scrollViewAsync)
            {
                int len = GlobalVar.Me.magicData.magics.Count;
                for (int i = 0; i < len; i++)
                {
                    MagicUnitInfo m = GlobalVar.Me.magicData.magics[i];
                    if (Singleton<EquipData>.Instance.GetLv(m.id) > 0)
                    {
                        GameObject unit = scrollViewAsync.GetUnit(m.id);
                        if (null == unit)
                        {
                            continue;
                        }
                        FillUnitByStarChange(unit, m.id);
                    }
                }
            }
        }

        //星级变化后刷新sv上的可见unit
        private void FillUnitByStarChange(GameObject unit, int eId)
        {
            int starLv = Singleton<EquipData>.Instance.GetStarLv(eId);
            if (starLv == 0)
            {
                unit.transform.Find("EquipIcon/plan_star").gameObject.SetActive(false);
            }
            else
            {
                unit.transform.Find("EquipIcon/plan_star").gameObject.SetActive(true);
                unit.transform.Find("EquipIcon/plan_star/txtNum").GetComponent<Text>().text = starLv.ToString();
            }

            float ratio = BigInteger.FormatPercent(Singleton<EquipData>.Instance.ATKArr[eId - 1].ToBigInteger(), (BigInteger)Singleton<EquipData>.Instance.allATK);
            unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("magic_info_name_" + eId) + " (" + ((int)(ratio * 10000) / 100.0) + "%)";
            unit.transform.Find("txtATK").GetComponent<Text>().text = BigInteger.FormatNumStr(Singleton<EquipData>.Instance.ATKArr[eId - 1].ToBigInteger());

            int lvCount = Singleton<EquipData>.Instance.GetLv(eId);
            if (lvCount > 0)
            {
                unit.transform.Find("Button/txtATK").GetComponent<Text>().text = "+" + BigInteger.FormatNumStr(Singleton<EquipData>.Instance.addATKArr[eId-1, Singleton<EquipData>.Instance.sIndex].ToBigInteger());
            }
            else
            {
                // Unowned rows always show the index-0 gain; owned rows follow the current
                // multiplier.
                unit.transform.Find("Button/txtATK").GetComponent<Text>().text = "+" + BigInteger.FormatNumStr(Singleton<EquipData>.Instance.addATKArr[eId-1, 0].ToBigInteger());
            }
        }

        private void ShowDetails(int id)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            // Opens the details panel with the equip id as its only argument.
            GlobalVar.LayerUI.PushPanelVitualParent<UIEquipDetails>(new object[]{id});
        }

        //购买神器
        private void OnBuyEquip(int id)
        {
            Debuger.Log("[UIEquip OnUpLvEquip]" + id);
            SoundManager.Instance.PlayOneShot("ui_magic_get");

            int eId = id;
            if (Singleton<MoneyData>.Instance.CostGold(Singleton<EquipData>.Instance.GetLevelUpCost(eId, 1, 0)))
            {
                int nextLv = Singleton<EquipData>.Instance.GetLv(eId) + Singleton<EquipData>.Instance.sArr[0];
                Singleton<EquipData>.Instance.SetLv(eId, nextLv);
                Singleton<EquipData>.Instance.CalAllATK();
                Singleton<EquipData>.Instance.CalCostAndAddATK(eId);

                // After the purchase the owned count already includes this equip, so Add(len + 1)
                // appends the following row. For example, going from 5 to 6 owned appends row 7.
                int len = Singleton<EquipData>.Instance.GetHadEquipCount();
                if (Singleton<EquipData>.Instance.GetAllEquipCount() > len)
                {
                    scrollViewAsync.Add(len + 1);
                }

                int lenM = GlobalVar.Me.magicData.magics.Count;
                for (int i = 0; i < lenM; i++)
                {
                    MagicUnitInfo m = GlobalVar.Me.magicData.magics[i];
                    if (Singleton<EquipData>.Instance.GetLv(m.id) > 0)
                    {
                        GameObject unit = scrollViewAsync.GetUnit(m.id);
                        if (null == unit)
                        {
                            continue;
                        }
                        FillUnitPart2(unit, m.id);
                    }
                }
               
                // EVT_DPS also reaches this panel's own listener, which animates the header
                // totals.
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_PARTNER_LEVEL);

                BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
                string gStr = gold.ToEString();
                Singleton<EquipData>.Instance.SendData(eId, nextLv, gStr);

                Singleton<StatisticsData>.Instance.AddMagicGotLevel(Singleton<EquipData>.Instance.sArr[0]);
                Singleton<TaskData>.Instance.AddEquipUpTimes(Singleton<EquipData>.Instance.sArr[0]);
                if (scrollViewAsync.IsNeedScroll())
                {
                    scrollViewAsync.ScrollToBottom();
                }
            }
        }

        //升级神器
        private void OnUpLvEquip(int id)
        {
            SoundManager.Instance.PlayOneShot("ui_magic_levelup");

            int eId = id;
            if (Singleton<MoneyData>.Instance.CostGold((BigInteger)Singleton<EquipData>.Instance.costArr[eId-1, Singleton<EquipData>.Instance.sIndex]))
            {
                //播放数字动画

                string addNum = BigInteger.FormatNumStr(Singleton<EquipData>.Instance.addATKArr[eId-1, Singleton<EquipData>.Instance.sIndex].ToBigInteger());

                int nextLv = Singleton<EquipData>.Instance.GetLv(eId) + Singleton<EquipData>.Instance.sArr[Singleton<EquipData>.Instance.sIndex];
                Singleton<EquipData>.Instance.SetLv(eId, nextLv);
                Singleton<EquipData>.Instance.CalAllATK();
                Singleton<EquipData>.Instance.CalCostAndAddATK(eId);
                //重复技能作废
                Singleton<EquipData>.Instance.CalSingleSkillArr(eId);

                int len = GlobalVar.Me.magicData.magics.Count;
                for (int i = 0; i < len; i++)
                {
                    MagicUnitInfo m = GlobalVar.Me.magicData.magics[i];
                    if (Singleton<EquipData>.Instance.GetLv(m.id) > 0)
                    {
                        GameObject unit = scrollViewAsync.GetUnit(m.id);
                        if (null == unit)
                        {
                            continue;
                        }
                        FillUnitPart2(unit, m.id);
                        if (eId == m.id)
                        {
                            unit.transform.Find("Effect_Main").gameObject.SetActive(true);
                            // The floating text comes from ResourcePool and is parented with
                            // worldPositionStays false, so the local position below places it 50
                            // units under the row's pivot.
                            GameObject inotobj = Singleton<ResourcePool>.Instance.GetGameObject("UI/Common/", "HurtText4");
                            Text inotext = inotobj.GetComponent<Text>();
                            inotext.text = "+" + addNum;
                            inotobj.transform.SetParent(unit.transform, false);
                            inotobj.transform.localPosition = new Vector3(0f, -50f, 0f);
                        }
                    }
                }
                //持久化
                BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
                string gStr = gold.ToEString();
                // Gold is sent as its ToEString text together with the equip id and new level.
                Singleton<EquipData>.Instance.SendData(eId, nextLv, gStr);

                Singleton<StatisticsData>.Instance.AddMagicGotLevel(Singleton<EquipData>.Instance.sArr[Singleton<EquipData>.Instance.sIndex]);
                Singleton<TaskData>.Instance.AddEquipUpTimes(Singleton<EquipData>.Instance.sArr[Singleton<EquipData>.Instance.sIndex]);
            }
        }

        /// <summary>
        /// Broadcasts EVT_UI_DESTROY with the panel name so other listeners learn this panel is
        /// gone.
        /// </summary>
        public override void OnDestory()
        {
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_UI_DESTROY, "UIEquip");
        }
    }
}
