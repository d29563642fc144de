/*
 * Shows a seven-day festivity reward panel: seven day toggles, a scrolling list of the chosen
 * day's rewards and a separate purchase card for one pet. OnInit is the entry point. It stores the
 * shop callback and fills the pet card, and only when FestivityData reports the festivity open
 * does it select the current day, wire the toggles, set red dots and build the list. Picking a
 * toggle rebuilds the list for that day. A reward button sends a claim request and stores the id
 * in gIndex, so the server reply handler can show the items and refresh that row and the day's red
 * dot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using XLua;

namespace Tornevex
{
    public class UIFestivity : UIPanel
    {

        //-----------------------------------------共有生命周起相关------------------------------------------
        ScrollViewAsync scrollViewAsync;

        /// <summary>
        /// Selected day within the week, 1 to 7, matching the toggle suffixes btn1..btn7.
        /// </summary>
        int sIndex;
        /// <summary>
        /// Reward id of the most recent claim request; the reply handler reads it back because it
        /// looks the reward up by this field.
        /// </summary>
        int gIndex;

        public UIFestivity()
        {
            PresentBBid = 20002;
        }

        protected override void InitPrefabPath() 
        {
            this.prefab_path = "UI/Festivity/";
            this.prefab_name = "UIFestivity";
        }

        protected override void BindListeners() 
        {
            this.BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
        }

        protected override void OnStart() 
        {
            Debuger.Log("[UIFestivity] OnStart");
        }


        /// <summary>
        /// The XLua CSharpCallLua attribute lets a Lua function be passed in as this delegate, so
        /// OnInit can receive the shop opener from Lua.
        /// </summary>
        [CSharpCallLua]
        public delegate void OpenShopCallBack(BaseEventData eventData);
        //-----------------------------------------业务逻辑接口------------------------------------------
        private OpenShopCallBack _cbOpenShop;
        public virtual void OnInit(OpenShopCallBack cb)
        {
            Debuger.Log("[UIFestivity OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");
            _cbOpenShop = cb;
            //--------第一驯狗师礼包--------  
            InitFirstBuyInfo();
            // When the festivity is closed the toggles, red dots and reward list are left as they
            // are in the prefab.
            if(Singleton<FestivityData>.Instance.IsFestivityOpen())
            {
                // Maps the running festivity day onto a weekday slot: day 1 gives 1, day 7 gives
                // 7, day 8 gives 1 again and day 9 gives 2.
                sIndex = (Singleton<FestivityData>.Instance.GetDay() - 1) % 7 + 1;
                // Toggle states are set before InitBtns attaches listeners, so the initial
                // selection plays no tab sound and triggers no rebuild.
                InitBtnStates();
                InitBtns();
                InitBtnRedBot();
                InitActList();
            }

        }

        /// <summary>
        /// Pet id for the purchase card; used for its icon and for the ownership check.
        /// </summary>
        int PresentBBid = 20002;
        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        void InitBtnStates()
        {
            // Only toggle sIndex ends up on, and only it shows ImgLight; the OnBtn handlers never
            // move ImgLight, so it keeps marking the initial day.
            for (int i = 1; i <= 7; ++i)
            {
                bool isOn = (i == sIndex);
                FindObject("btnPanel/btn" + i).GetComponent<Toggle>().isOn = isOn;
                FindObject("btnPanel/btn" + i + "/ImgLight").SetActive(isOn);
            }
        }

        void InitBtns()
        {
            FindObject("btnPanel/btn1").GetComponent<Toggle>().onValueChanged.AddListener(OnBtn1);
            FindObject("btnPanel/btn2").GetComponent<Toggle>().onValueChanged.AddListener(OnBtn2);
            FindObject("btnPanel/btn3").GetComponent<Toggle>().onValueChanged.AddListener(OnBtn3);
            FindObject("btnPanel/btn4").GetComponent<Toggle>().onValueChanged.AddListener(OnBtn4);
            FindObject("btnPanel/btn5").GetComponent<Toggle>().onValueChanged.AddListener(OnBtn5);
            FindObject("btnPanel/btn6").GetComponent<Toggle>().onValueChanged.AddListener(OnBtn6);
            FindObject("btnPanel/btn7").GetComponent<Toggle>().onValueChanged.AddListener(OnBtn7);
        }

        /// <summary>
        /// Each of the seven handlers plays the tab sound on every value change, including a toggle
        /// turning off. The list is rebuilt only when the toggle turns on and names a different
        /// day.
        /// </summary>
        void OnBtn1(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            if (isSelect == true && sIndex != 1)
            {
                sIndex = 1;
                InitActList();
            }
        }
        void OnBtn2(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            if (isSelect == true && sIndex != 2)
            {
                sIndex = 2;
                InitActList();
            }
        }
        void OnBtn3(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            if (isSelect == true && sIndex != 3)
            {
                sIndex = 3;
                InitActList();
            }
        }
        void OnBtn4(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            if (isSelect == true && sIndex != 4)
            {
                sIndex = 4;
                InitActList();
            }
        }
        void OnBtn5(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            if (isSelect == true && sIndex != 5)
            {
                sIndex = 5;
                InitActList();
            }
        }
        void OnBtn6(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            if (isSelect == true && sIndex != 6)
            {
                sIndex = 6;
                InitActList();
            }
        }
        void OnBtn7(bool isSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            if (isSelect == true && sIndex != 7)
            {
                sIndex = 7;
                InitActList();
            }
        }

        void InitFirstBuyInfo()
        {
            BindListener(FindObject("FestivityUnitShop/Button"), GoShopping);
            string icon = Pet_info.Get(PresentBBid).icon;
            FindObject("FestivityUnitShop/Panel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(icon);

            // An owned pet shows the got label and a disabled button; otherwise the button is
            // enabled and its label is left as in the prefab.
            if (Singleton<PetData>.Instance.isHaveBB(PresentBBid))
            {
                FindObject("FestivityUnitShop/Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Festivity_GOT");
                FindObject("FestivityUnitShop/Button").GetComponent<Button>().interactable = false;

            }
            else
            {
                FindObject("FestivityUnitShop/Button").GetComponent<Button>().interactable = true;
            }
        }

        void GoShopping()
        {
            // The panel closes first, then the stored callback runs with null event data.
            OnBtnClose(null);
            _cbOpenShop(null);
        }

        void InitActList()
        {
            // The old component's items are removed, but the component itself stays on List;
            // AddComponent below adds another one.
            if (null != scrollViewAsync)
            {
                scrollViewAsync.RemoveAll();
            }

            GameObject srcView = this.gameObject.transform.Find("List").gameObject;

            scrollViewAsync = srcView.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            int week = Singleton<FestivityData>.Instance.GetWeek();
            // Rows are the entries FestivityData returns for the current week and the selected
            // day.
            scrollViewAsync.SetDatas(Singleton<FestivityData>.Instance.GetListByWD(week, sIndex));
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Festivity/", "FestivityUnit") as GameObject);
            scrollViewAsync.SetHandler(FillUnit);
            scrollViewAsync.SetCompare(Compare);

            // Orders rows with Compare, so the lowest power comes first.
            scrollViewAsync.Sort();
        }

        public int Compare(object id1,object id2)
        {
            int i1 = GetPowerById(id1);
            int i2 = GetPowerById(id2);
            return i1 - i2;
        }

        int GetPowerById(object oId)
        {
            // The unboxing cast needs the list data to be boxed ints; any other type throws
            // InvalidCastException.
            int id = (int)oId;
            int power = id;
            if (Singleton<FestivityData>.Instance.IsFstvGot(id))
            {
                // While ids stay below 10000, the offsets form three groups: claimable (id), not
                // yet claimable (id + 10000) and claimed (id + 20000). For example, a claimed id 3
                // scores 20003 and sorts after a claimable id 5.
                power += 20000;
                return power;
            }

            if (Singleton<FestivityData>.Instance.IsFstvCanGet(id))
            {
                return power;
            }
            power += 10000;
            return power;
        }

        public void FillUnit(GameObject unit, object oId)
        {
            int id = (int)oId;
            Festivity_info info = Festivity_info.Get(id);
            unit.transform.Find("Panel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon); ;
            unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.item.ico); ;
            unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("festivity_info_desc_" + id);
            unit.transform.Find("txtDesc").GetComponent<Text>().text = info.item.name + " X " + info.item.countDesc;
            // The lambda captures this row's id, so each button claims its own reward.
            BindListener(unit.transform.Find("Button"), () =>
            {
                GetReward(id);
            });
            
            // Compares the selected day's absolute day number with today: in week 2 with day 3
            // selected that is 10, so on day 9 the row shows the not-open label.
            bool bGot = ((Singleton<FestivityData>.Instance.GetWeek()-1) * 7 + sIndex <= Singleton<FestivityData>.Instance.GetDay());
            if (bGot)
            {
                // For opened days, a claimed reward gets the already-got label and a disabled
                // button. A claimable one is enabled, and any other is disabled with its label
                // unchanged.
                if (Singleton<FestivityData>.Instance.IsFstvGot(id))
                {
                    unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_AlreadyGot");
                    unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                }
                else if (Singleton<FestivityData>.Instance.IsFstvCanGet(id))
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
                unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Festivity_NO_OPEN");
                unit.transform.Find("Button").GetComponent<Button>().interactable = false;
            }
           



        }

        void GetReward(int tmpId)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            gIndex = tmpId;
            cs.C2S_FestivityGetReward wGetReward = new cs.C2S_FestivityGetReward() {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = tmpId };
            // A waiting overlay is shown until on_S2C_FestivityGetReward closes it.
            Singleton<NetManager>.Instance.Send(wGetReward);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        /* 节日奖励返回  {"S2C_FestivityGetReward":{"oseq":275652,"tm":1532056228,"id":1,"ret":0}} */
        public void on_S2C_FestivityGetReward(cs.S2C_FestivityGetReward data)
        {
            // The overlay closes whatever ret is; a nonzero ret changes nothing else.
            Singleton<PopManager>.Instance.CloseWaiting();

            if (data.ret == 0)
            {
                //该节日奖励成功
                Festivity_info info = Festivity_info.Get(gIndex);
                this.PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(info.item_info), null);
                // The row and red dot refreshed are those for gIndex and the currently selected
                // day, not values taken from the reply.
                scrollViewAsync.Refresh(gIndex);
                RefreshBtnRedBot(sIndex);
            }
        }

        void InitBtnRedBot()
        {
            for (int i = 1; i <= 7; ++i)
            {
                RefreshBtnRedBot(i);
            }
        }

        void RefreshBtnRedBot(int index)
        {
            // Visibility comes from FestivityData for each day slot 1 to 7.
            bool redDotVisible = Singleton<FestivityData>.Instance.RedbotByIndex(index);
            this.FindObject("btnPanel/btn" + index + "/Img_red").SetActive(redDotVisible);
        }
    }
}
