/*
 * Drives the mining screen: a paged list of zones with five mine slots each, plus a summary of the
 * player's own mine, attack and hold counts, and beryl. OnInit draws each slot's config for the
 * current page and sends two requests. The on_S2C handlers store the replies in the MineData
 * singleton, and the timer started in OnStart redraws player and slot data from those stored
 * replies on each tick. The current page index lives in MineData rather than on the panel.
 * Clicking another player's slot opens MineDetail with onFightEnd as its callback, and a win leads
 * on to MineOccup for that mine.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using cs;

namespace Tornevex
{
    // 采集击杀界面
    public class UIMine : UIPanel
    {
        /// <summary>
        /// Scroll list of page buttons, built in OnStart; ShowCurPageButtons reads units from it by
        /// page index.
        /// </summary>
        private ScrollViewAsync pageListAsync;
        /// <summary>
        /// Page button that is currently highlighted; ShowCurPageButtons only moves the highlight
        /// when both this and the target unit are non-null.
        /// </summary>
        private GameObject curPageUnit;

        private Timer _timer;
        /// <summary>
        /// Mine the last clicked slot pointed at; onFightEnd passes it to MineOccup after a win, so
        /// it must be set before MineDetail opens.
        /// </summary>
        private int _curFightMineId;

        /// <summary>
        /// Backed by MineData, so the selected page outlives this panel and is shared with any
        /// other reader of MineData.curPageIndex.
        /// </summary>
        private int curPageIndex {
            get { return Singleton<MineData>.Instance.curPageIndex; }
            set { Singleton<MineData>.Instance.curPageIndex = value; }
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Mine/";
            prefab_name = "UIMine";
        }

        protected override void BindListeners()
        {
            this.BindListener("panelMenu/btnClose" , OnBtnClose);
            this.BindListener("panelMenu/btnHelp" , OnBtnHelp);
            this.BindListener("panelMe/btnAddOcc" , OnBtnBuyOcc);
            this.BindListener("panelMe/panelBeryl/btn100" , OnBtn100);
            this.BindListener("panelMe/panelBeryl/btn20" , OnBtn20);
            this.BindListener("panelMe/btnBattleRecord", OnBtnRecord);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIMine] OnStart");
            SoundManager.Instance.PlayOneShot("ui_view_open");

            GameObject pageUnit = (GameObject) GameUtils.LoadObject("UI/Mine/" , "PageUnit");
            GameObject pageParent = FindObject("pageList");
            pageListAsync = pageParent.AddComponent<ScrollViewAsync>();
            pageListAsync.SetProfab(pageUnit);
            // The page count is the mine total divided by the MINE_NUM_PER_PAGE config value, cast
            // to int, which truncates: 23 mines at 5 per page give 4 page buttons.
            int pageNum = (int)(Singleton<MineData>.Instance.GetMineNum() / GameConst_info.GetValue("MINE_NUM_PER_PAGE", null));
            pageListAsync.SetDatas(1 , pageNum);
            pageListAsync.SetHandler(PageUnitHandler);
            pageListAsync.SetRows(1);
            // Centres the list on the stored page; PageUnitHandler highlights that page's button
            // as it is built.
            pageListAsync.ScrollToCenter(curPageIndex);

            FindObject("panelMe/Imgx2").SetActive(Singleton<MineData>.Instance.IsDouble());

            // Fires OnTimer at a one-second interval; the screen shows the stored server replies
            // only when a tick redraws them.
            _timer = Singleton<TimeUtils>.Instance.SetTimer( gameObject , 1d , OnTimer , true );
            // Beryl can change outside this panel, so the count and the exchange buttons are
            // redrawn whenever EVT_BERYL fires.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_BERYL, (object para) =>
            {
                ShowMyBeryl();
            });
        }

        public void OnTimer( int times )
        {
            ShowMyInfo();
            ShowCurPageMineUnitsData(curPageIndex);
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIMine OnInit]");
            // Slot names and icons come from config and are drawn at once; owner state waits for
            // the two replies requested below.
            ShowCurPageMineUnitsConfig(curPageIndex);
            RequestMyData();
            // With isInit true, ShowCurPageButtons is skipped and the highlight is left to
            // PageUnitHandler.
            RequestCurPageData(true);
        }

        /* ----------- 事件响应相关 ------- */
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
            // Both stored server replies are dropped here; the next OnInit requests them again.
            Singleton<MineData>.Instance._myMineData = null;
            Singleton<MineData>.Instance._curPageMineInfo = null;
        }

        private void OnBtnHelp()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            PushPanel<UIMineHelp> ();
        } 

        private void OnBtnBuyOcc()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // ShowMyOccTimes is handed to MineData as the callback, so the hold count and the add
            // button refresh when the purchase calls back.
            Singleton<MineData>.Instance.BuyOccTimes( ShowMyOccTimes );
        }

        private void OnBtn100()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Exchanges the whole beryl balance; the callback shows the returned amount as an item
            // tip for id 90002 and redraws the balance.
            int count = Singleton<MoneyData>.Instance.GetBeryl();
            Singleton<MineData>.Instance.ExChangeBeryl( count , ( BigInteger money )=>{
                List<ItemDetailInfo> itemDetailInfos = new List<ItemDetailInfo>();
                ItemDetailInfo itemDetailInfo = ItemUtils.GetItemDetailInfo(1, 90002, money);
                itemDetailInfos.Add(itemDetailInfo);
                PushPanel<UIItemsTip>(itemDetailInfos, null);
                ShowMyBeryl();
            });
        }

        private void OnBtn20()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Exchanges a fifth of the balance, rounded down: 257 beryl gives Floor(51.4) = 51.
            // The button only shows from 100 beryl up, so the amount is at least 20.
            int count = (int)Mathf.Floor(Singleton<MoneyData>.Instance.GetBeryl() * 0.2f);
            Singleton<MineData>.Instance.ExChangeBeryl( count , ( BigInteger money )=>{
                List<ItemDetailInfo> itemDetailInfos = new List<ItemDetailInfo>();
                ItemDetailInfo itemDetailInfo = ItemUtils.GetItemDetailInfo(1, 90002, money);
                itemDetailInfos.Add(itemDetailInfo);
                PushPanel<UIItemsTip>(itemDetailInfos, null);
                ShowMyBeryl();
            });
        }

        private void OnBtnRecord()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            PushPanel<UIFightRecords>(EM_FightType.MINE, null);
        }

        // 分页单元
        public void PageUnitHandler(GameObject unit , object unitIndex)
        {
            SetTextValue(unit , "Text" , unitIndex.ToString());
            // unitIndex arrives boxed, and the cast in the closure unboxes it, so it must be boxed
            // as an int.
            BindListener(unit ,  ()=>{ OnBtnPageUnit((int)unitIndex); });
            // Highlights the button of the stored page as it is built and remembers it for
            // ShowCurPageButtons.
            if (Convert.ToInt32(unitIndex) == curPageIndex) {
                curPageUnit = unit;
                FindObject(unit , "Image").SetActive(true);
            }
        }

        // 分页按钮点击
        public void OnBtnPageUnit(int unitIndex)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            // Clicking the page already shown only plays the sound.
            if (curPageIndex == unitIndex) {
                return;
            }
            curPageIndex = unitIndex;
            ShowCurPageMineUnitsConfig(curPageIndex);
            // ShowCurPageButtons runs here and again inside RequestCurPageData(false); the second
            // call changes nothing, since the target already equals curPageUnit.
            ShowCurPageButtons(curPageIndex);
            RequestCurPageData(false);
        }

        // 显示当前页分页按钮
        public void ShowCurPageButtons( int pageIndex) {
            GameObject cur = pageListAsync.GetUnit(pageIndex);
            // If either unit is null, or the target is already highlighted, nothing changes,
            // including the scroll position.
            if (cur != null && curPageUnit != null && cur != curPageUnit) {
                FindObject(curPageUnit , "Image").SetActive(false);
                FindObject(cur , "Image").SetActive(true);
                curPageUnit = cur;
                pageListAsync.ScrollToCenter(pageIndex);
            }
        }

        // 显示当前页地图配置
        public void ShowCurPageMineUnitsConfig( int pageIndex )
        {
            SetTextValue("panelMenu/ImgMineNumber/txtNumber", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_MineZone"), pageIndex));
            // Each page has slots 1 to 5, mapped to mine ids by GetMineIdByZonePos; mineId is
            // declared inside the loop, so each click closure captures its own slot's id.
            for(int index = 1 ; index <= 5 ; index++) {
                int mineId = Singleton<MineData>.Instance.GetMineIdByZonePos(pageIndex , index);
                GameObject unit = FindObject("panelMine/mineUnit"+index);
                BindListener(unit , ()=> {OnBtnMineUnit( mineId );});
                UpdateMineUnitConfigData(unit , mineId);
            }
            // Opens MineLoading and moves it to the sibling index that panelMenu holds at that
            // moment.
            PushPanel<MineLoading>().gameObject.transform.SetSiblingIndex(FindObject("panelMenu").transform.GetSiblingIndex());
        }

        // 显示当前页矿点数据
        public void ShowCurPageMineUnitsData( int pageIndex )
        {
            // Runs on every timer tick, rebinding each slot's click and redrawing its owner state
            // from the stored page reply.
            for(int index = 1 ; index <= 5 ; index++) {
                int mineId = Singleton<MineData>.Instance.GetMineIdByZonePos(pageIndex , index);
                GameObject unit = FindObject("panelMine/mineUnit"+index);
                BindListener(unit , ()=> {OnBtnMineUnit( mineId );});
                UpdateMineUnitPlayerData(unit , mineId);
            }
        }

        private void OnBtnMineUnit( int mineId )
        {
            _curFightMineId = mineId;
            // Clicking the player's own mine only logs; any other slot opens MineDetail, whose
            // fight result returns through onFightEnd.
            if (_curFightMineId != Singleton<MineData>.Instance.GetMyMineId())
            {
                PushPanel<MineDetail>(mineId , new UIPVPFight.CallBack( onFightEnd ));
            }
            else
            {
                Debuger.Log("是自己的矿");
            }
        }

        public void UpdateMineUnitConfigData( GameObject mineUnit , int mineId)
        {
            MineDef_info mineCfgInfo = Singleton<MineData>.Instance.GetMineInfoById(mineId);

            // Hides every owner widget so only the config name and icon show;
            // UpdateMineUnitPlayerData turns the widgets back on for held slots.
            FindObject( mineUnit , "playerName" ).SetActive(false);
            FindObject( mineUnit , "guildName" ).SetActive(false);
            FindObject( mineUnit , "guildIcon" ).SetActive(false);
            FindObject( mineUnit , "imgBgIcon" ).SetActive(false);
            FindObject( mineUnit , "cd" ).SetActive(false);
            // The name text is looked up by the mine's level, so mines of equal level share a
            // name.
            SetTextValue(mineUnit , "mineName" , Singleton<LangData>.Instance.Get("mine_def_info_name_"+mineCfgInfo.level));
            mineUnit.GetComponent<Image>().sprite = GameUtils.LoadSprite(mineCfgInfo.icon) as Sprite;
        }

        public void UpdateMineUnitPlayerData( GameObject mineUnit , int mineId)
        {
            MineInfo _mineData = Singleton<MineData>.Instance.GetMineDataById( mineId ); 
            // A slot counts as held only while a record exists and its end_time is later than
            // server time; otherwise every owner widget is hidden.
            bool isBusy = ( _mineData != null ) && ( _mineData.end_time > Singleton<TimeUtils>.Instance.serverTime);
            if ( isBusy ) {
                FindObject( mineUnit , "playerName" ).SetActive(true);
                FindObject( mineUnit , "guildName" ).SetActive(true);
                FindObject( mineUnit , "guildIcon" ).SetActive(true);
                FindObject( mineUnit , "imgBgIcon" ).SetActive(true);
                SetTextValue(mineUnit , "playerName" , _mineData.player_name);
                SetTextValue(mineUnit , "guildName" , _mineData.guild_name);
                // A guild_flag of 0 hides the guild icon and its background but leaves both names
                // visible.
                if(_mineData.guild_flag != 0)
                {
                    SetImage(mineUnit , "guildIcon" , "UGUI/UI/Guild/flag/guild_"+_mineData.guild_flag);
                }
                else
                {
                    FindObject( mineUnit , "guildIcon" ).SetActive(false);
                    FindObject( mineUnit , "imgBgIcon" ).SetActive(false);

                }

                // Protection countdown: protect_time 5000 at server time 1400 leaves 3600 seconds,
                // shown through Sec2HMS; at zero or below the cd widget is hidden.
                int leftTime = _mineData.protect_time - Singleton<TimeUtils>.Instance.serverTime;
                if (leftTime > 0)
                {
                    FindObject( mineUnit , "cd" ).SetActive(true);
                    SetTextValue(mineUnit , "cd/cdTxt" , GameUtils.Sec2HMS( leftTime) );
                }
                else
                {
                    FindObject( mineUnit , "cd" ).SetActive(false);
                }
            } else {
                FindObject( mineUnit , "playerName" ).SetActive(false);
                FindObject( mineUnit , "guildName" ).SetActive(false);
                FindObject( mineUnit , "guildIcon" ).SetActive(false);
                FindObject( mineUnit , "imgBgIcon" ).SetActive(false);
                FindObject( mineUnit , "cd" ).SetActive(false);
            }
        } 

        // 更新我的信息
        private void ShowMyInfo()
        {
            // Called on each tick; each helper reads MineData or MoneyData directly.
            ShowMFightTimes();
            ShowMyMine();
            ShowMyOccTimes();
            ShowMyBeryl();
        }

        public void ShowMyMine() {
            int mineId = Singleton<MineData>.Instance.GetMyMineId();
            // A mine id of 0 means the player holds no mine.
            bool hasMine = ( mineId != 0 );
            // The shown hourly output is GetMineProduct times 60: a product of 5 shows 300.
            int hourProduct = Singleton<MineData>.Instance.GetMineProduct(mineId) * 60;
            int leftTime = Singleton<MineData>.Instance.GetMyMineLeftTime();
            int safeTime = Singleton<MineData>.Instance.GetMyMineSafeTime();
            int berylCount = Singleton<MineData>.Instance.GetMyMineBerylCount();
            MineDef_info cfg = Singleton<MineData>.Instance.GetMineInfoById(mineId);
            string noMineStr = Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_HaveNone");
            string haveMineStr = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_MineZone"), Singleton<MineData>.Instance.GetMineZoneById(mineId));
            string textMine = (mineId == 0) ? noMineStr : haveMineStr;
            // cfg.icon is read only when a mine is held, so the config looked up for id 0 is never
            // dereferenced.
            string imageMine = (hasMine) ? cfg.icon : "UGUI/UI/Mine/Mine_0";

            SetImage("panelMe/imgMyMine", imageMine);
            SetTextValue("panelMe/txtMyMine" , textMine);
            SetTextValue("panelMe/txtChanliang", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_ProductPerHour"), hourProduct));
            // Shows 0 collected beryl without a mine, whatever GetMyMineBerylCount returns.
            SetTextValue("panelMe/txtCaiji" , (hasMine) ? berylCount : 0 );
            SetTextValue("panelMe/txtZhanLing" , GameUtils.Sec2HMS(leftTime));
            SetTextValue("panelMe/txtBaohu" , GameUtils.Sec2HMS(safeTime));
            FindObject("panelMe/Imgx2").SetActive(Singleton<MineData>.Instance.IsDouble());
        } 

        // 显示水晶
        public void ShowMyBeryl()
        {
            int beryCount = Singleton<MoneyData>.Instance.GetBeryl();
            // btn100 needs any beryl at all and btn20 needs at least 100: a balance of 60 shows
            // only btn100.
            FindObject("panelMe/panelBeryl/btn100").SetActive(beryCount > 0);
            FindObject("panelMe/panelBeryl/btn20").SetActive(beryCount >= 100);
            SetTextValue("panelMe/panelBeryl/txtBeryCount" , beryCount);
        }

        // 显示攻击次数
        public void ShowMFightTimes()
        {
            int leftTimes = Singleton<MineData>.Instance.GetLeftAttackTimes();
            SetTextValue("panelMe/txtFightTimes" , leftTimes); 
        }

        public void ShowMyOccTimes() 
        {
            int leftTimes = Singleton<MineData>.Instance.GetLeftOwnTimes();
            // The add button stays visible while fewer than 3 holds remain.
            FindObject("panelMe/btnAddOcc").SetActive(leftTimes < 3);
            SetTextValue("panelMe/txtHoldTimes" , leftTimes); 
        }

        public void onFightEnd( int winType )
        {
            Debuger.Log("[竞技场]本地结果:"+winType);
            // An attack is spent on every result; only winType 1 opens MineOccup, for the mine
            // kept in _curFightMineId.
            Singleton<MineData>.Instance.CostLeftAttackTimes();

            if ( winType == 1 )
            {
                PushPanel<MineOccup>(_curFightMineId);
            } 
            ShowMFightTimes();             
        }

        /* -------------协议请求---------*/
        public void RequestMyData()
        {
            // Shows the waiting popup that on_S2C_MineLoadMyInfo closes; the page request shows
            // none, although its reply also calls CloseWaiting.
            Singleton<PopManager>.Instance.ShowWaiting();
            C2S_MineLoadMyInfo send = new C2S_MineLoadMyInfo
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
            };
            Singleton<NetManager>.Instance.Send<C2S_MineLoadMyInfo>(send);
        }

        public void RequestCurPageData( bool isInit = false)
        {   
            // Page changes and server results pass false, which moves the highlight to
            // curPageIndex before that page is requested.
            if (!isInit) {
                ShowCurPageButtons(curPageIndex);
            }   
            C2S_MineLoadInfo send = new C2S_MineLoadInfo
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                page = curPageIndex ,
            };
            Singleton<NetManager>.Instance.Send<C2S_MineLoadInfo>(send);
        }  

        public void on_S2C_MineLoadMyInfo( S2C_MineLoadMyInfo data )
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // Stored replies reach the screen on the next OnTimer tick.
            Singleton<MineData>.Instance._myMineData = data;
        }

        public void on_S2C_MineLoadInfo( S2C_MineLoadInfo data )
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            Singleton<MineData>.Instance._curPageMineInfo = data;
        }

        public void on_S2C_MineAttack( S2C_MineAttack data )
        {
            // The current page is reloaded whatever ret holds, so slot owners follow the server
            // after an attack.
            if ( data.ret == 0) {
                RequestCurPageData(false);
            } else {
                RequestCurPageData(false);
            }
        }

        public void on_S2C_MineOccupy( S2C_MineOccupy data )
        {
            // A successful occupation also reloads the player's own data along with the page; a
            // failure reloads only the page.
            if ( data.ret == 0) {
                RequestMyData();
                RequestCurPageData(false);
            } else {
                RequestCurPageData(false);
            }
        }
    }
}
