/*
 * Builds and drives the game's main screen. On start it initialises the data singletons, creates
 * the global panel layers, wires up the loading screens, the fight and the HUD, and then sets up
 * purchasing and the frame rate. The HUD keeps the last value it displayed for each currency and
 * DPS field, so every event-driven refresh animates from the old number to the new one. InitUI
 * subscribes handlers to EventManager events on rootGameObject. These handlers refresh the
 * counters, the red dots and a scrollable list of function buttons, and InitUI also starts a
 * one-second timer and an energy timer. Bottom-bar buttons toggle menu panels on
 * GlobalVar.LayerMenu through ClosePanelIfExist, while the other buttons push panels onto
 * GlobalVar.LayerUI.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Tornevex;


namespace Tornevex
{
/// <summary>
/// Every Transform path used below is looked up under rootGameObject, and Find returns null for a
/// wrong path, so renaming a child in the prefab breaks the matching lookup.
/// </summary>
public class UIMain : UIRoot
{
    /// <summary>
    /// This is the left-hand list of function buttons, keyed by FunctionData.Em_Func values.
    /// InitLeftButtonList creates it inside InitUI, so every Add, Remove, Refresh or GetUnit call
    /// on it must come after that point.
    /// </summary>
    private ScrollViewAsync buttonList;
    private Transform _panelBase;
    /// <summary>
    /// AddUIEquip sets this field. InitUI schedules that call 0.1 s after start, and the
    /// EVT_UI_DESTROY handler repeats it whenever a panel named UIEquip is destroyed. OnOpenEquip
    /// reads _isClose on this panel to decide between opening and closing it.
    /// </summary>
    private UIEquip _uiequip;

    /// <summary>
    /// long.MaxValue is a sentinel meaning the energy timer has not ticked yet. On the first tick
    /// it is replaced by the server time, so that tick's diff is 0 and it adds no power.
    /// </summary>
    private long _lastPowerAddTime = long.MaxValue;
    
    /// <summary>
    /// Each last* field holds the value currently shown on screen. It is the start point of the
    /// next number animation and is overwritten with the new value each time. InitTotalDps replaces
    /// the starting value of lastDpsRatio before any event can use it.
    /// </summary>
    private BigInteger lastGold;
    private int lastMoney;
    private BigInteger lastTotalDps;
    private BigInteger lastPartnerDps;
    private BigInteger lastSoul;
    private BigInteger lastSoulStone;
    private BigInteger lastDpsRatio = 1;

    // Override methods.
    protected override void InitPrefabPath()
    {
        prefab_path = "UI/Main/";
        prefab_name = "UIMain";
    }
    
    protected override void BindListeners()
    {
        // Every listener fires on PointerDown, so the action runs when the finger touches the
        // button, not when it is released.
        BindListener("u_bottom/Button1", OnOpenBB, EventTriggerType.PointerDown);
        BindListener("u_bottom/Button2", OnOpenEquip, EventTriggerType.PointerDown);          
        BindListener("u_bottom/Button3", OnOpenFuwen, EventTriggerType.PointerDown);          
        BindListener("u_bottom/Button4", OnOpenCard, EventTriggerType.PointerDown);        
        BindListener("u_bottom/Button5", OnOpenGuild, EventTriggerType.PointerDown);      
        BindListener("u_bottom/Button6", OnOpenShop, EventTriggerType.PointerDown);                        
        // The video button is fetched first so the ad check below can show or hide it, whether or
        // not a listener gets bound.
        Transform obj = rootGameObject.transform.Find("Panel_boss/Button_Video");

        BindListener("u_top/Panel_fashion", OnOpenFashion, EventTriggerType.PointerDown);    
        BindListener("u_top/Panel_rank/Button_achevements", OnOpenAchievement, EventTriggerType.PointerDown);
        BindListener("u_top/Panel_rank/Button_ranking", onOpenRank, EventTriggerType.PointerDown);
        BindListener("u_top/Panel_rank/Button_setup", OnOpenSetting, EventTriggerType.PointerDown);

        BindListener("u_top_bg/Button_arrow1_up", OnCloseLeftButtonList, EventTriggerType.PointerDown);
        BindListener("u_top_bg/Button_arrow1_dowm", OnOpenLeftButtonList, EventTriggerType.PointerDown);  
        BindListener("u_top_bg/Button_activity", OnOpenActiveList, EventTriggerType.PointerDown);   
        BindListener("u_bottom_bg/Button_help", OnOpenHelp, EventTriggerType.PointerDown);
        
        BindListener("Panel_boss/weapon/Button_weapon", OnWeaponClick, EventTriggerType.PointerDown);
        BindListener("Panel_boss/weapon/Button_weapon2", OnWeaponClick, EventTriggerType.PointerDown);
        // When ads are enabled, the video button is shown and given a click handler. When they are
        // not, the button stays hidden and gets no listener.
        if (AdmobBehaviourScript.getOrCreateInstance().isAdmob_enabled)
        {
            obj.gameObject.SetActive(true);
            BindListener("Panel_boss/Button_Video", OnVedioClick, EventTriggerType.PointerDown); 
        } else
        {
            obj.gameObject.SetActive(false);
        }
        BindListener("Panel_boss/weapon/Button_weapon2", OnWeaponClick, EventTriggerType.PointerDown);
    }
    
    public void OnVedioClick(BaseEventData eventData)
    {
		GlobalVar.LayerUI.PushPanel<UIAdvertisement>();
    }

    private void OnApplicationFocus()
    {
    }

    /// <summary>
    /// The call order matters. InitDatas fills the singletons that the HUD reads, and
    /// InitGlobalLayers must come before InitUI because InitUI and its handlers push panels onto
    /// GlobalVar.LayerMenu and LayerUI. InitFight runs before the HUD counters are first drawn.
    /// </summary>
    protected override void OnStart()
    {
        Debuger.Log("UIMain OnStart");

        Singleton<DebugData>.Instance.Init();
        InitDatas();
        InitGlobalLayers();
        InitLoading();
        InitFight();
        InitUI();
        InitBuff();

        _panelBase = rootGameObject.transform.Find("panelBase");

        InitPurchase();
        InitAntiCheat();
    }

    private void update()
    {
        XLuaHotFix.luaenv.Tick();
    }

    /// <summary>
    /// Calls Init on each data singleton exactly once, in the order listed, before any UI reads
    /// them.
    /// </summary>
    void InitDatas()
    {
        Singleton<StatisticsData>.Instance.Init();
        Singleton<LevelData>.Instance.Init();
        Singleton<GuideData>.Instance.Init();
        Singleton<PlayerData>.Instance.Init();
        Singleton<MoneyData>.Instance.Init();
        Singleton<CardData>.Instance.Init();
        Singleton<HorseData>.Instance.Init();
        Singleton<SMData>.Instance.Init();
        Singleton<EquipData>.Instance.Init();
        Singleton<PetData>.Instance.Init();
        Singleton<CardCopyData>.Instance.Init();
        Singleton<FlySpriteData>.Instance.Init();
        Singleton<AttendantData>.Instance.Init();
        Singleton<TaskData>.Instance.Init();
        Singleton<ChatData>.Instance.Init();
        Singleton<DefendData>.Instance.Init();
        Singleton<HolidayData>.Instance.Init();
        Singleton<WeaponData>.Instance.Init();
        Singleton<WeaponTaskData>.Instance.Init();
        Singleton<AutofightModel>.Instance.Init();
    }

    /// <summary>
    /// Sets the frame rate from the GAME_DESIGN_FPS constant, then makes sure the GameUpdate object
    /// carries exactly one AntiCheat component; it adds one only when none is present. The scene
    /// must contain an object named GameUpdate, because GameObject.Find returns null otherwise and
    /// the GetComponent call would throw.
    /// </summary>
    void InitAntiCheat()
    {
        Application.targetFrameRate = GameConst_info.GetIntValue("GAME_DESIGN_FPS");
        GameObject obj = GameObject.Find("GameUpdate");
        AntiCheat antiCheat = obj.GetComponent<AntiCheat>();
        if (antiCheat == null)
            obj.AddComponent<AntiCheat>();
    }
    
    private void InitPurchase()
    {
        // Passes a GameObject name and the method name InitPurchaseCallback for all three callback
        // slots, so every result is directed to that one name.
        Lorvoto.Lorvoto.Instance.InitPurchase(
            "Main Camera",
            "InitPurchaseCallback",
            "InitPurchaseCallback",
            "InitPurchaseCallback",
            "YOUR_LICENSE_PUBLIC_KEY");
    }

     public void InitPurchaseCallback(string message)
     {
     }

    /// <summary>
    /// Builds a form-style body of key=value pairs joined by '&amp;', for example
    /// channelType=A&amp;playerId=7&amp;playerUnid=U&amp;imgSrc=&lt;imgStr&gt;&amp;serverId=3. It
    /// posts the body to RemoteConfig.reviewPostUrl, and the reply is handled by ReciveHttpPost.
    /// The values are appended exactly as they are.
    /// </summary>
    public void PickImageFromAlbumSDKCallbackOK(string imgStr)
    {
		string reviewPostUrl = (string)Singleton<AssetManager>.Instance.RemoteConfig.reviewPostUrl;
        
		string reviewDataStr = string.Empty;
		reviewDataStr += "channelType=";
		reviewDataStr += (string)Singleton<AssetManager>.Instance.LoadingConfig.channel;
		reviewDataStr += "&playerId=";
		reviewDataStr += GlobalVar.Me.id;

		reviewDataStr += "&playerUnid=";
		reviewDataStr += (string)GlobalVar.Me.unid;

		reviewDataStr += "&imgSrc=";
		reviewDataStr += imgStr;

		reviewDataStr += "&serverId=";
		reviewDataStr += GlobalVar.Me.serverId;

        // HttpAsync receives a MonoBehaviour taken from this object, together with the URL, the
        // body and the reply handler.
        HttpUtil.HttpAsync(gameObject.GetComponent<MonoBehaviour>(), reviewPostUrl, reviewDataStr, this.ReciveHttpPost);

    }

    private void ReciveHttpPost(string result)
    {
        try
        { 
             var httpResultObj = JsonUtility.FromJson<HttpReviewData>(result); 

            if (httpResultObj.error.StartsWith("@"))
            {
                string key = "client_lang_info_name_" + httpResultObj.error.Substring(1);
                Singleton<PopManager>.Instance.ShowTip("", Singleton<LangData>.Instance.Get(key));
            } else
                Singleton<PopManager>.Instance.ShowTip("", httpResultObj.error);
        }
        catch
        {
            Singleton<PopManager>.Instance.ShowTip("", Singleton<LangData>.Instance.Get("client_lang_info_name_Review_Tip_Unknow_Error"));
        }

    }

    /// <summary>
    /// The result string is not used; the player only sees a fixed localised failure tip.
    /// </summary>
    public void PickImageFromAlbumSDKCallbackFail(string result)
    {
        Singleton<PopManager>.Instance.ShowTip("", Singleton<LangData>.Instance.Get("client_lang_info_name_Review_GetImg_Fail"));
    }


    /// <summary>
    /// Builds the same body as the review upload, but posts it to RemoteConfig.sharePostUrl and
    /// sends the reply to ReciveShareHttpPost.
    /// </summary>
    public void PickShareImageFromAlbumSDKCallbackOK(string imgStr)
    {
        string sharePostUrl = (string)Singleton<AssetManager>.Instance.RemoteConfig.sharePostUrl;
        
		string reviewDataStr = string.Empty;
		reviewDataStr += "channelType=";
		reviewDataStr += (string)Singleton<AssetManager>.Instance.LoadingConfig.channel;
		reviewDataStr += "&playerId=";
		reviewDataStr += GlobalVar.Me.id;

		reviewDataStr += "&playerUnid=";
		reviewDataStr += (string)GlobalVar.Me.unid;

		reviewDataStr += "&imgSrc=";
		reviewDataStr += imgStr;

		reviewDataStr += "&serverId=";
		reviewDataStr += GlobalVar.Me.serverId;

        HttpUtil.HttpAsync(gameObject.GetComponent<MonoBehaviour>(), sharePostUrl, reviewDataStr, this.ReciveShareHttpPost);

    }

    /// <summary>
    /// Reads the reply with the same rules as ReciveHttpPost: an '@' prefix means a language-key
    /// suffix, other text is shown raw, and any exception shows the shared unknown-error tip.
    /// </summary>
    private void ReciveShareHttpPost(string result)
    {
        try
        { 
             var httpResultObj = JsonUtility.FromJson<HttpReviewData>(result); 

           if (httpResultObj.error.StartsWith("@"))
           {
               string key = "client_lang_info_name_" + httpResultObj.error.Substring(1);
               Singleton<PopManager>.Instance.ShowTip("", Singleton<LangData>.Instance.Get(key));
           } else
               Singleton<PopManager>.Instance.ShowTip("", httpResultObj.error);
       }
        catch
        {
            Singleton<PopManager>.Instance.ShowTip("", Singleton<LangData>.Instance.Get("client_lang_info_name_Review_Tip_Unknow_Error"));
        }

    }

    /// <summary>
    /// First draws every counter without animation and caches it, then builds the button list and
    /// opens it, then registers the event handlers and timers, and starts the guide last, once the
    /// whole HUD exists.
    /// </summary>
    void InitUI()
    {
        InitGoldText();
        InitMoneyText();
        InitTotalDps();
        InitPartnerDps();
        InitSoul();
        InitSoulStone();
        SetAd();

        SetPower();
        SetFashion();
        InitLayerMenu();
        InitLeftButtonList();
        // A null event is passed so the list starts expanded; the handler only uses it to play a
        // sound and set the scales.
        OnOpenLeftButtonList(null);
        SetActivity();
        SetAchiveMent();
        SetWeaponBtn();

        InitChat();

        SetHorse();
        CheckSign();

        // Invoke looks the method up by its string name after 0.1 seconds, so this string must
        // keep matching a method named AddUIEquip on the returned component.
        GetComponent<MonoBehaviour>().Invoke("AddUIEquip", 0.1f);
        
        // Every handler is registered against rootGameObject. The gold handler also refreshes menu
        // index 2, the equipment-can-be-bought effect, because IsHasEquipCanBuy is checked again
        // after each gold change.
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_GOLD, (object value) =>
        {
            SetGold();
            InitLayerMenuByIndex(2);
        });

        // When a destroyed panel reports the name UIEquip, a new one is pushed straight away, so
        // _uiequip keeps pointing at a live panel.
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_UI_DESTROY, (object value) =>
        {
            if(value != null && value.ToString() == "UIEquip")
            {
                AddUIEquip();
            }
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_MONEY, (object value) =>
        {
            SetMoney();
        });

        // A DPS change refreshes both the total and the partner counters, because SetTotalDps
        // updates only the total and the ratio.
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_DPS, (object value) =>
        {
            SetTotalDps();
            SetPartnerDps();
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_PARTNER_LEVEL, (object value) =>
        {
            SetPartnerDps();
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_SOUL, (object value) =>
        {
            
            SetSoul();  
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_STONE, (object value) =>
        {
            SetSoulStone();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_POWER, (object value) => { SetPower(); });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_MAIL, (object value) =>
        {
            SetMail();
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_TASK_REFRESH, (object value) =>
        {
            SetTask();
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_TASK_STATE_CHANGE, (object value) =>
        {
            SetTask();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_WEAPONTASK_REFRESH, (object value) =>
        {
            SetWeaponTask();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_WEAPONTASK_STATE_CHANGE, (object value) =>
        {
            SetWeaponTask();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_STAR, (object value) =>
        {
            SetStar();
        });

        
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_HOLIDAY_REDDOT, (object value) =>
        {
            SetHoliday();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_OPENSERVER_REDDOT, (object value) =>
        {
            SetOpenServer();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_CUR_LEVEL, (object value) =>
        {
            SetAutoFight();
        });
        
        // Updates the list entry first, then opens the reward panel with addItems true. A click
        // from the list opens the same panel with false.
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_AUTO_FIGHT_REWARD, (object value) =>
        {
            SetAutofightReward();
            ShowAutoFightRewards(true);
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_OFFLINE_GOLD, (object value) =>
        {
            SetOfflineGold();
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_LEVEL_REWARD, (object value) =>
        {
            SetLevelReward();
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_FASHION, (object value) =>
        {
            SetFashion();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_HORSE, (object value) =>
        {
            SetHorse();
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_WEAPONGEM, (object value) =>
        {
            SetWeaponBtn();
        });

        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_WEAPON_ADVSTONE, (object value) =>
        {
            SetWeaponBtn();
        });

        // The offline tip is shown only when the maximum level equals OFFLINE_TIP_LEVEL exactly,
        // so it appears once, on reaching that level, and not on later level-ups. Every max-level
        // change also adds newly opened list functions and refreshes the fashion and weapon
        // buttons.
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_MAX_LEVEL, (object value) =>
        {
            if (Singleton<StatisticsData>.Instance.GetMaxLevel() == GameConst_info.GetIntValue("OFFLINE_TIP_LEVEL"))
            {
                Singleton<PopManager>.Instance.ShowTipWithTitle(
                    Singleton<LangData>.Instance.Get("client_lang_info_name_Offline_Tip_Title"),
                    Singleton<LangData>.Instance.Get("client_lang_info_name_Offline_Tip_Content"));
            }

            SetLeftButtonList();
            SetFashion();
            SetWeaponBtn();
        });
        
        // A card change refreshes only menu index 4, the card effect on the bottom bar.
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_CARD, (object value) =>
        {
            InitLayerMenuByIndex(4);
        });
        
        Singleton<EventManager>.Instance.AddListener(rootGameObject, EM_Event.EVT_ACHIVEMENT, (object value) =>
        {
            SetAchiveMent();
        });
        

        // A repeating one-second timer drives OnMainTimer.
        Singleton<TimeUtils>.Instance.SetTimer(rootGameObject, 1, OnMainTimer, true);
        // A repeating timer runs every ENERGY_RECOVER_INTERVAL. Each tick whose server time has
        // moved forward adds exactly 1 power, however large the gap is. Example: the first tick at
        // 1000 only sets the sentinel. A tick at 1030 has diff 30 and adds 1 power. A tick at 1100
        // has diff 70 and adds 1 power, and, if auto-fight is off and the maximum level is at
        // least 10, it also calls C2S_OfflineGoldShow(70), because 70 >= 35.
        Singleton<TimeUtils>.Instance.SetTimer(rootGameObject, GameConst_info.GetValue("ENERGY_RECOVER_INTERVAL"), (times) =>
        {
            long value = Singleton<TimeUtils>.Instance.serverTime;
            if (_lastPowerAddTime == long.MaxValue)
                _lastPowerAddTime = value;
            
            long diff = value - _lastPowerAddTime;
            if (diff > 0)
            {
                _lastPowerAddTime = value;
                Singleton<SkillData>.Instance.AddPower(1);

                if (!Singleton<FightManager>.Instance.isAutoFight)
                {
                    if (diff >= 35 && Singleton<StatisticsData>.Instance.GetMaxLevel() >= 10)
                    {
                        Singleton<OfflineData>.Instance.C2S_OfflineGoldShow(diff);
                    }
                }
            }
        }, true);

        Singleton<GuideData>.Instance.Start();
    }
    /// <summary>
    /// Polls, once a second, the states that raise no event here: the horse/reborn effect at index
    /// 1, the activity and list-arrow red dots, and the ad hint. The tick count is not used.
    /// </summary>
    void OnMainTimer(int times)
    {
        InitLayerMenuByIndex(1);
        SetActivity();
        SetAd();
    }
    /// <summary>
    /// Pushes the equipment panel onto LayerMenu and closes it straight away, so it exists from the
    /// start but stays hidden until OnOpenEquip opens it.
    /// </summary>
    void AddUIEquip()
    {
        _uiequip = GlobalVar.LayerMenu.PushPanel<UIEquip>();
        _uiequip.TweenClose(false);
    }

    /// <summary>
    /// Sets up two loading panels, one under RawImage and one under LayerLoading. Each gets its own
    /// new component, linked to that panel's mask, slider and tip text children.
    /// </summary>
    void InitLoading()
    {
        GameObject LoadingPVE = rootGameObject.transform.Find("RawImage/panelLoading").gameObject;
        LoadingPVEComp loadingPVEComp = LoadingPVE.AddComponent<LoadingPVEComp>();
        loadingPVEComp.maskPanel = UIPanel.FindObject(LoadingPVE, "panelMask");
        loadingPVEComp.uiSlider = UIPanel.FindComponent<Slider>(LoadingPVE, "panelMask/Slider");
        loadingPVEComp.uiTextTip = UIPanel.FindComponent<Text>(LoadingPVE, "panelMask/tip");
        
        
        GameObject loadingPanel = rootGameObject.transform.Find("LayerLoading/panelLoading").gameObject;
        LoadingComp loadingComp = loadingPanel.AddComponent<LoadingComp>();
        loadingComp.maskPanel = UIPanel.FindObject(loadingPanel, "panelMask");
        loadingComp.uiSlider = UIPanel.FindComponent<Slider>(loadingPanel, "panelMask/Slider");
        loadingComp.uiTextTip = UIPanel.FindComponent<Text>(loadingPanel, "panelMask/tip");
    }

    /// <summary>
    /// Stores each layer panel in GlobalVar so that any screen can push onto it. This has to run
    /// before anything uses GlobalVar.LayerMenu, LayerUI or the other layers.
    /// </summary>
    void InitGlobalLayers()
    {
        GlobalVar.LayerBattle = PushPanel<LayerBattle>();
        GlobalVar.LayerMenu = PushPanel<LayerMenu>();
        GlobalVar.LayerPop = PushPanel<LayerPop>();
        GlobalVar.LayerSys = PushPanel<LayerSys>();
        GlobalVar.LayerGuide = PushPanel<LayerGuide>();
        GlobalVar.LayerUI = PushPanel<LayerUI>();
    }
    
    /// <summary>
    /// Loops over indexes 1 to 6, but InitLayerMenuByIndex acts only on 1, 2 and 4; the other
    /// indexes change nothing.
    /// </summary>
    void InitLayerMenu()
    {
        for (int i = 1; i <= 6; i++)
        {
            InitLayerMenuByIndex(i);

        }
    }
    
    /// <summary>
    /// Maps an index to a bottom-bar effect object: 1 is e_Main1 (horse or reborn red dot), 2 is
    /// e_Main3 (equipment to buy) and 4 is e_Main2 (card). The object numbers do not follow the
    /// index numbers.
    /// </summary>
    void InitLayerMenuByIndex(int index)
    {
        if (index == 1)
        {
            bool hasHorse = Singleton<HorseData>.Instance.IsShowRedDot();
            bool hasReborn = Singleton<RebornData>.Instance.IsShowRedDot();
            rootGameObject.transform.Find("u_bottom/e_Main1").gameObject.SetActive(hasHorse || hasReborn);
        }

        if (index == 2)
        {
            bool hasEquip = Singleton<EquipData>.Instance.IsHasEquipCanBuy();
            rootGameObject.transform.Find("u_bottom/e_Main3").gameObject.SetActive(hasEquip);
        }
        
        if (index == 4)
        {
            bool hascard = Singleton<CardData>.Instance.IsShowEffectInMain();
            rootGameObject.transform.Find("u_bottom/e_Main2").gameObject.SetActive(hascard);
        }
    }
    
    /// <summary>
    /// Creates and sets up the scroll list only when the object has no ScrollViewAsync yet: one
    /// column, empty data, the Button_activity prefab, and SetButtonUnit to draw each unit. Later
    /// calls reuse the existing list. Every call then adds any functions that have opened.
    /// </summary>
    private void InitLeftButtonList()
    {
        GameObject obj = rootGameObject.transform.Find("Scroll View").gameObject;
        buttonList = obj.GetComponent<ScrollViewAsync>();
        if (buttonList == null)
        {
            buttonList = obj.AddComponent<ScrollViewAsync>();
            buttonList.SetCols(1);
            buttonList.SetDatas();
            buttonList.SetProfab(GameUtils.LoadObject("UI/Activity/", "Button_activity") as GameObject);
            buttonList.SetHandler(SetButtonUnit);
        }
        
        SetLeftButtonList();
    }
    
    private void InitChat()
    {
        GameObject obj = rootGameObject.transform.Find("u_bottom_bg/Panel_chat").gameObject;
        ChatCompUtil comp = obj.GetComponent<ChatCompUtil>();
        if (comp == null)
            comp = obj.AddComponent<ChatCompUtil>();
    }
    
    void InitFight()
    {
        GameObject battleTop = rootGameObject.transform.Find("RawImage").gameObject;
        GameObject layerBattle = rootGameObject;
        GameObject skillTop = rootGameObject.transform.Find("u_bottom_bg/Panel_skill").gameObject;
        Singleton<FightManager>.Instance.Init(battleTop, layerBattle, skillTop);
        Singleton<FightManager>.Instance.LevelFightStart();
        if (Singleton<AutofightModel>.Instance.IsAutoFighting())
        {
            Singleton<FightManager>.Instance.AutoFightStart();
        }
    }

    void InitBuff()
    {
        GameObject buffPanel = rootGameObject.transform.Find("u_bottom_bg/BuffScroll").gameObject;
        buffPanel.AddComponent<BuffComp>();
    }
    
    /// <summary>
    /// The unit's GameObject name must be an exact Em_Func member name, because Enum.Parse throws
    /// ArgumentException for any other name. The function id then picks the icon, the red-dot state
    /// and the click handler.
    /// </summary>
    void SetButtonUnit(GameObject unit, object id)
    {
        FunctionData.Em_Func funcId = (FunctionData.Em_Func)Enum.Parse(typeof(FunctionData.Em_Func), unit.name);
        string key = Singleton<FunctionData>.Instance.FuncIcon(funcId);
        unit.GetComponent<Image>().sprite = GameUtils.LoadSprite(key);

        bool hasPoint = Singleton<FunctionData>.Instance.HasRedPoint(funcId);
        unit.transform.Find("Panel_Red").gameObject.SetActive(hasPoint);
        UIPanel.BindListener(unit, OnListButtonClick);
    }
    
    /// <summary>
    /// Finds the clicked button through EventSystem.current.currentSelectedGameObject and reads its
    /// function id from the object's name, so unit names must stay equal to Em_Func names. Ids
    /// without a case are ignored.
    /// </summary>
    void OnListButtonClick()
    {
        GameObject obj = EventSystem.current.currentSelectedGameObject;
        FunctionData.Em_Func funcId = (FunctionData.Em_Func)Enum.Parse(typeof(FunctionData.Em_Func), obj.name);
        switch (funcId)
        {
            case FunctionData.Em_Func.Task:
                OnOpenTask(null);
                break;
            case FunctionData.Em_Func.Mail:
                OnOpenMail(null);
                break;
            case FunctionData.Em_Func.AutoFight:
                OnOpenAutoFight(null);
                break;
            case FunctionData.Em_Func.AutoFightReward:
                OnOpenAutoFightReward(null);
                break;
            case FunctionData.Em_Func.OfflineGold:
                OnOpenOfflineGold(null);
                break;
            case FunctionData.Em_Func.Petbonus:
                OnOpenLevelReward(null);
                break;
            // With more than zero stars, this opens the transfer panel and gives it OnOpenStar as
            // its callback. With none, it opens star management directly.
            case FunctionData.Em_Func.Star:
                if (Singleton<MoneyData>.Instance.GetStar() > 0)
                {
                    OnOpenStarTrans(null);
                }
                else
                {
                    OnOpenStar(null);
                }
                break;
            case FunctionData.Em_Func.Holiday:
                OnOpenHoliday(null);
                break;
            case FunctionData.Em_Func.OpenServer:
                OnOpenServer7(null);
                break;
            case FunctionData.Em_Func.WeaponTask:
                OnOpenWeaponTask(null);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A locked weapon function shows a floating tip that includes WEAPON_OPEN_LEVEL and stops
    /// there. Otherwise, holding any weapon gems opens the gem transfer panel with OnOpenWeapon as
    /// its callback, and holding none opens the weapon panel directly.
    /// </summary>
    private void OnWeaponClick(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");
        if (!Singleton<FunctionData>.Instance.IsOpen(FunctionData.Em_Func.Weapon))
        {
            Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Function_Open", GameConst_info.GetIntValue("WEAPON_OPEN_LEVEL")));
            return;
        }
        if (Singleton<MoneyData>.Instance.GetWeaponGem() > 0)
        {
            OnOpenWeaponTrans(null);
        }
        else
        {
            OnOpenWeapon(null);
        }
    }
    
    /// <summary>
    /// Shows the list by setting its y scale back to 1 and swaps the arrows so that only the
    /// collapse arrow is visible. OnCloseLeftButtonList does the reverse with a y scale of 0. The
    /// list object stays active in both states.
    /// </summary>
    private void OnOpenLeftButtonList(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_tab_click");
        
        rootGameObject.transform.Find("u_top_bg/Button_arrow1_up").gameObject.SetActive(true);
        rootGameObject.transform.Find("u_top_bg/Button_arrow1_dowm").gameObject.SetActive(false);
        Vector3 vec = buttonList.gameObject.transform.localScale;
        vec.y = 1;
        buttonList.gameObject.transform.localScale = vec;
    }
    
    private void OnCloseLeftButtonList(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_tab_click");
        
        rootGameObject.transform.Find("u_top_bg/Button_arrow1_up").gameObject.SetActive(false);
        rootGameObject.transform.Find("u_top_bg/Button_arrow1_dowm").gameObject.SetActive(true);
        Vector3 vec = buttonList.gameObject.transform.localScale;
        vec.y = 0;
        buttonList.gameObject.transform.localScale = vec;
    }
    
    private void OnOpenActiveList(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIActivity>(1, "stringvalue");
    }
    
    private void OnOpenHelp(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIFaq>();
    }
    
    /// <summary>
    /// Toggles the card menu: if a UICard panel under LayerMenu can be closed, it is closed;
    /// otherwise a new one is pushed. The other bottom-bar panel buttons work the same way.
    /// </summary>
    private void OnOpenCard(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");
        
        if (!ClosePanelIfExist("UICard"))
        {
            GlobalVar.LayerMenu.PushPanel<UICard>(1, "stringvalue");
        }
    }
    
    private void OnOpenMine(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIMine>(1, "stringvalue");
    }

    private void OnOpenGuild(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");

        // A guild id of 0 means the player has no guild, so the start panel is toggled. Any other
        // id toggles the guild panel. The two panels are checked under separate names.
        if (Singleton<GuildData>.Instance.GetGuildId() != 0)
        {
            if (!ClosePanelIfExist("UIGuild"))
            {
                GlobalVar.LayerMenu.PushPanel<UIGuild>();
            }
        }
        else
        {
            if (!ClosePanelIfExist("UIGuildStart"))
            {
                GlobalVar.LayerMenu.PushPanel<UIGuildStart>();
            }
        }
    }

    private void OnOpenBB(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");
            if (!ClosePanelIfExist("UIBB"))
            {
                GlobalVar.LayerMenu.PushPanel<UIBB>();
            }
    }
    
    /// <summary>
    /// When closed, the equipment panel dispatches EVT_MAIN_MENU_CLEAR with the payload "UIEquip"
    /// and then tweens open. When open, it tweens closed. Unlike the other menu buttons, it never
    /// pushes a new panel.
    /// </summary>
    private void OnOpenEquip(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");

        
        if (_uiequip._isClose)
        {
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_MAIN_MENU_CLEAR, "UIEquip");
            _uiequip.DoTween();
        }
        else
        {
             _uiequip.TweenClose(false);
        }
    }
    
    private void OnOpenFuwen(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");

        if (!ClosePanelIfExist("UITotem"))
        {
            GlobalVar.LayerMenu.PushPanel<UITotem>();
        }
    }
    
    private void OnOpenShop(BaseEventData eventData)
    {
        SoundManager.Instance.PlaySound("ui_common_click");

        if (!ClosePanelIfExist("UIShop"))
        {
            GlobalVar.LayerMenu.PushPanel<UIShop>();
        }
    }
    
    /// <summary>
    /// After pushing the fashion panel, it sets newId to 0 and calls SetFashion again, so the icon
    /// and the new marker on the main screen are redrawn.
    /// </summary>
    private void OnOpenFashion(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");

        GlobalVar.LayerUI.PushPanel<UIFashion>();

        GlobalVar.Me.fashionData.newId = 0;
        SetFashion();
    }

    private void OnOpenAchievement(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIAchievement>();
    }

    private void onOpenRank(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIRank>();
    }

    private void OnOpenSetting(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UISetting>();
    }
    
    private void OnOpenTask(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UITask>();
    }
    
    private void OnOpenWeaponTask(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIWeaponTask>();
    }
    
    private void OnOpenStarTrans(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        // The transfer panel receives OnOpenStar as its callback, which opens star management.
        GlobalVar.LayerUI.PushPanel<UIStarTrans>(new UIStarTrans.ShowCallBack(this.OnOpenStar));
    }
    
    private void OnOpenWeaponTrans(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        
        Debug.Log("打开神器镀金");
        
        GlobalVar.LayerUI.PushPanel<UIGemTrans>(new UIGemTrans.ShowCallBack(this.OnOpenWeapon));
    }

    private void OnOpenWeapon(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        
        GlobalVar.LayerUI.PushPanel<UIWeapon>();
    }
    
    private void OnOpenMail(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIMail>();
    }
    
    private void OnOpenAutoFight(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");

        GlobalVar.LayerUI.PushPanel<UIAutoStart>();
    }
    
    private void OnOpenAutoFightReward(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");

        // A click from the list opens the reward panel with addItems false. The
        // EVT_AUTO_FIGHT_REWARD event opens it with true.
        ShowAutoFightRewards(false);
    }
    
    private void OnOpenOfflineGold(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");

        // The panel is given the offline gold amount read at the moment it opens.
        GlobalVar.LayerUI.PushPanel<UIOfflineGold>(Singleton<OfflineData>.Instance.GetGold());
    }
    
    private void OnOpenLevelReward(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UILevelReward>();
    }
    
    private void OnOpenStar(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIStarManage>();
    }
    
    private void OnOpenHoliday(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        GlobalVar.LayerUI.PushPanel<UIHoliday>();
    }
    
    private void OnOpenServer7(BaseEventData eventData)
    {
        SoundManager.Instance.PlayOneShot("ui_common_click");
        // The festivity panel receives OnOpenShop as its callback, which gives it a way to toggle
        // the shop menu.
        GlobalVar.LayerUI.PushPanel<UIFestivity>(new UIFestivity.OpenShopCallBack(this.OnOpenShop));
    }

    /// <summary>
    /// Animates from the cached value to the current gold, then stores the current gold as the new
    /// cache. Example: a cache of 1200 and a current value of 1500 animate 1200 → 1500, and
    /// lastGold becomes 1500.
    /// </summary>
    void SetGold()
    {
        GameObject goldText = rootGameObject.transform.Find("u_top/box_money_top1/Text_gold_num").gameObject;

        BigInteger startVal = lastGold;
        BigInteger endVal = Singleton<MoneyData>.Instance.GetGold();
        lastGold = Singleton<MoneyData>.Instance.GetGold();

        GameUtils.TextNumAni(goldText, startVal, endVal, true);
    }

    /// <summary>
    /// Writes the gold text directly, with no animation, and seeds the cache, so the first EVT_GOLD
    /// animates from the correct starting value.
    /// </summary>
    void InitGoldText()
    {
        lastGold = Singleton<MoneyData>.Instance.GetGold();

        BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
        SetGoldText(gold.ToNumStr());
    }

    void SetGoldText(String gold_num)
    {
        SetTextValue("u_top/box_money_top1/Text_gold_num", gold_num);
    }

    void InitMoneyText()
    {
        lastMoney = Singleton<MoneyData>.Instance.GetMoney();

        int money = Singleton<MoneyData>.Instance.GetMoney();
        SetMoneyText(money.ToString());
    }

    /// <summary>
    /// Money is an int, so both ends are wrapped in BigInteger for the shared number animator. Here
    /// the animator is called with false, while the BigInteger counters use true.
    /// </summary>
    void SetMoney()
    {
        GameObject moneyText = rootGameObject.transform.Find("u_top/box_money_top2/Text_diamonds_num").gameObject;
        int num2 = Singleton<MoneyData>.Instance.GetMoney();
        String num1 = num2.ToString();

        BigInteger startVal = new BigInteger(lastMoney);
        BigInteger endVal = new BigInteger(Singleton<MoneyData>.Instance.GetMoney());

        lastMoney = Singleton<MoneyData>.Instance.GetMoney();

        GameUtils.TextNumAni(moneyText, startVal, endVal, false);
    }

    void SetMoneyText(string num)
    {
        SetTextValue("u_top/box_money_top2/Text_diamonds_num", num);
    }

    /// <summary>
    /// Besides the DPS number, this sets the attack bonus text: the soul ratio goes through
    /// Number2Percent and is placed into the localised Attack_Add format string.
    /// </summary>
    void InitTotalDps()
    {
        BigInteger totalDps = Singleton<PlayerData>.Instance.GetTotalDps();
        SetTotalDpsText(totalDps.ToNumStr());
        lastTotalDps = totalDps;

        BigInteger ratio = Singleton<StatisticsData>.Instance.GetSoulRatio();
        lastDpsRatio = ratio;

        string percent = GameUtils.Number2Percent(ratio);

        string addString = Singleton<LangData>.Instance.Get("client_lang_info_name_Attack_Add");
        addString = string.Format(addString, percent);
        
        SetDpsRatioText(addString);
    }

    void SetTotalDpsText(string num)
    {
        SetTextValue("u_bottom_bg/u_main/Text_dpss_num", num);
    }

    /// <summary>
    /// Animates the DPS number from its cache, then separately tweens the attack bonus text from
    /// the previous soul ratio towards the new one.
    /// </summary>
    void SetTotalDps()
    {   
        GameObject dpsText = rootGameObject.transform.Find("u_bottom_bg/u_main/Text_dpss_num").gameObject;

        BigInteger num2 = Singleton<PlayerData>.Instance.GetTotalDps();
        String num1 = num2.ToNumStr();

        BigInteger startVal = lastTotalDps;
        BigInteger endVal = Singleton<PlayerData>.Instance.GetTotalDps();
        lastTotalDps = Singleton<PlayerData>.Instance.GetTotalDps();

        GameUtils.TextNumAni(dpsText, startVal, endVal, true);
        
        
        GameObject dpsRatioText = rootGameObject.transform.Find("u_bottom_bg/u_main/Text_attack").gameObject;
        
        BigInteger start_ratio = lastDpsRatio;
        BigInteger ratio = Singleton<StatisticsData>.Instance.GetSoulRatio();
        lastDpsRatio = ratio;
        BigInteger dif = ratio - start_ratio;

        // LeanTween drives val from 0 to 1 over 3 seconds with an ease-out-expo curve. Each update
        // builds the current ratio from start_ratio plus dif scaled by val and rewrites the text.
        LeanTween.value(dpsRatioText, 0, 1, 3.0f)
            .setOnUpdate((val) => { 
             BigInteger curVal = start_ratio + dif * (BigInteger)val;
             string percent = GameUtils.Number2Percent(curVal);

             string addString = Singleton<LangData>.Instance.Get("client_lang_info_name_Attack_Add");
             addString = string.Format(addString, percent);
        
             SetDpsRatioText(addString);
         }).setEaseOutExpo();
    }

    void SetDpsRatioText(string num)
    {
        SetTextValue("u_bottom_bg/u_main/Text_attack", num);
    }

    /// <summary>
    /// The partner DPS is always read with argument 0, both here and in SetPartnerDps.
    /// </summary>
    void InitPartnerDps()
    {
        lastPartnerDps = Singleton<PetData>.Instance.GetPartnerDps(0);

        BigInteger partnerDps= Singleton<PetData>.Instance.GetPartnerDps(0);
        SetPartnerDpsText(partnerDps.ToNumStr());
    }

    void SetPartnerDps()
    {
        GameObject dpsText = rootGameObject.transform.Find("u_bottom_bg/u_main/Text_petdpss_num").gameObject;

        BigInteger startVal = lastPartnerDps;
        BigInteger endVal = Singleton<PetData>.Instance.GetPartnerDps(0);
        lastPartnerDps = endVal;

        GameUtils.TextNumAni(dpsText, startVal, endVal, true);
    }

    void SetPartnerDpsText(string num)
    {
        SetTextValue("u_bottom_bg/u_main/Text_petdpss_num", num);
    }
    
    /// <summary>
    /// The stone count is a long, so it is wrapped in BigInteger to match the other counters and
    /// the animator.
    /// </summary>
    void InitSoulStone()
    {
        long stone = Singleton<MoneyData>.Instance.GetStone();
        
        BigInteger stl = new BigInteger(stone);
        lastSoulStone = stl;

        SetSoulStoneText(stl.ToNumStr());
    }

    void SetSoulStone()
    {
        GameObject ssText = rootGameObject.transform.Find("u_bottom_bg/u_main/Text_spirit_num").gameObject;

        BigInteger startVal = lastSoulStone;
        BigInteger endVal = new BigInteger(Singleton<MoneyData>.Instance.GetStone());

        BigInteger num2 = endVal;
        lastSoulStone = endVal;

        GameUtils.TextNumAni(ssText, startVal, endVal, true);
    }

    void SetSoulStoneText(string num)
    {
        SetTextValue("u_bottom_bg/u_main/Text_spirit_num", num);
    }

    void InitSoul()
    {
        BigInteger soul = new BigInteger(Singleton<MoneyData>.Instance.GetSoul());
        
        SetSoulText(soul.ToNumStr());
        lastSoul = soul;
    }

    /// <summary>
    /// Writes the raw soul value at once, then runs the number animation from the cached value to
    /// the new one and updates the cache.
    /// </summary>
    void SetSoul()
    {
        GameObject soudNum = rootGameObject.transform.Find("u_bottom_bg/u_main/Text_soul_num").gameObject;
        SetTextValue("u_bottom_bg/u_main/Text_soul_num", Singleton<MoneyData>.Instance.GetSoul());

        BigInteger startVal = lastSoul;
        BigInteger endVal = new BigInteger(Singleton<MoneyData>.Instance.GetSoul());
        lastSoul = endVal;

        GameUtils.TextNumAni(soudNum, startVal, endVal, true);
    }

    void SetSoulText(string num)
    {
        SetTextValue("u_bottom_bg/u_main/Text_soul_num", num);
    }

    /// <summary>
    /// The float cast makes this a float division. For example, 3 power out of an ENERGY_MAX_COUNT
    /// of 10 gives a slider value of 0.3 instead of 0.
    /// </summary>
    void SetPower()
    {
        float percent = Singleton<SkillData>.Instance.GetPower() / (float)GameConst_info.GetValue("ENERGY_MAX_COUNT");
        GameObject pow = rootGameObject.transform.Find("u_bottom_bg/u_main/Slider_pet").gameObject;
        pow.GetComponent<Slider>().value = percent;

        GameObject powerTip = rootGameObject.transform.Find("u_bottom_bg/Slider_petTip").gameObject;
        // The LongPress component is added only if none exists, so calling SetPower again on each
        // EVT_POWER updates only the slider and does not add more listeners. Holding the slider
        // shows the tip, whose text includes ENERGY_RECOVER_INTERVAL, and releasing it hides the
        // tip again.
        if(pow.GetComponent<LongPress>() == null){
            string content = Singleton<LangData>.Instance.Get("client_lang_info_name_pet_power_desc", GameConst_info.GetIntValue("ENERGY_RECOVER_INTERVAL"));
            UIPanel.SetTextValue(powerTip, "textDesc", content);
            var power = pow.AddComponent<LongPress>();
            power.onLongPress.AddListener(() => {
                powerTip.SetActive(true);
            });
            power.onLongPressCancel.AddListener(() => {
                powerTip.SetActive(false);
            });
        }

    }
    
    /// <summary>
    /// Shows the icon from the Fashion_info record for the current fashion id, and shows the new
    /// marker when FashionData reports something new.
    /// </summary>
    void SetFashion()
    {
        int fashionId = Singleton<FashionData>.Instance.GetCurFashionId();
        Fashion_info info = Fashion_info.Get(fashionId);
        UIPanel.SetImage(rootGameObject, "u_top/Panel_fashion/Image_fashion_icon", info.icon);
     
        bool red = Singleton<FashionData>.Instance.IsShowNewInMain();
        UIPanel.FindObject(rootGameObject, "u_top/Panel_fashion/e_new").SetActive(red);
    }

    /// <summary>
    /// The horse icon comes from the Horse_info record whose id is the horse's advance level.
    /// </summary>
    void SetHorse()
    {
        GameObject obj = UIPanel.FindObject(rootGameObject, "u_bottom_bg/u_main/Panel_horse");
        Horse_info curRecord = Horse_info.Get(Singleton<HorseData>.Instance.GetHorseAdvanceLevel());
        UIPanel.SetImage(obj, "Image_icon", curRecord.icon);
    }
    
    /// <summary>
    /// Sign-in opens only when the maximum level is above 20 (21 or higher) and the player has not
    /// signed today. The UISign panel is pushed by a single, non-repeating timer 0.1 s later.
    /// </summary>
    void CheckSign()
    {
        int level = Singleton<StatisticsData>.Instance.GetMaxLevel();
        
        bool canSign = level > 20;
        bool hasSign = Singleton<SignData>.Instance.IsSignToday();

        if (canSign && !hasSign)
        {
            Singleton<TimeUtils>.Instance.SetTimer(rootGameObject, 0.1f, (a) => {
                GlobalVar.LayerUI.PushPanel<UISign>();
            }, false);
        }
    }

    void OpenFunction(FunctionData.Em_Func func)
    {
    }

    /// <summary>
    /// Adds each popFuncs function that is open and not yet in the list. Entries are never removed
    /// here. If anything was added, the list is expanded so the new button can be seen.
    /// </summary>
    void SetLeftButtonList()
    {
        bool add = false;
        foreach (FunctionData.Em_Func func in FunctionData.popFuncs)
        {
            if(Singleton<FunctionData>.Instance.IsOpen(func) && buttonList.GetUnit(func) == null)
            {
                add = true;
                buttonList.Add(func);
            }
        }
        
        if (add)
        {
            OnOpenLeftButtonList(null);
        }
    }

    /// <summary>
    /// Keeps the AutoFight entry in step with IsCanAutoFight: it is added when allowed and removed
    /// otherwise. The reward, offline gold and level reward setters below follow the same
    /// add-or-remove pattern.
    /// </summary>
    void SetAutoFight()
    {
        if (Singleton<AutofightModel>.Instance.IsCanAutoFight())
        {
            buttonList.Add(FunctionData.Em_Func.AutoFight);
        }
        else
        {
            buttonList.Remove(FunctionData.Em_Func.AutoFight);
        }
    }
    
    void SetAutofightReward()
    {
        if (Singleton<FunctionData>.Instance.IsOpen(FunctionData.Em_Func.AutoFightReward))
        {
            buttonList.Add(FunctionData.Em_Func.AutoFightReward);
        }
        else
        {
            buttonList.Remove(FunctionData.Em_Func.AutoFightReward);
        }
    }

    /// <summary>
    /// The panel opens only when auto-fight reward data exists. With null data nothing happens,
    /// even after a click.
    /// </summary>
    private void ShowAutoFightRewards(bool addItems)
    {
        RebornRewardDataInfo data = Singleton<AutofightModel>.Instance.GetAutoFightRewards();
        if (data != null)
            GlobalVar.LayerUI.PushPanel<UIAutoReward>(addItems);
    }

    void SetOfflineGold()
    {
        if (Singleton<OfflineData>.Instance.GetGold() > 0)
        {
            buttonList.Add(FunctionData.Em_Func.OfflineGold);
        }
        else
        {
            buttonList.Remove(FunctionData.Em_Func.OfflineGold);
        }
    }
    
    void SetLevelReward()
    {
        bool hasReward = Singleton<LevelData>.Instance.IsHaveLevelRewards();
        if (hasReward)
        {
            buttonList.Add(FunctionData.Em_Func.Petbonus);
        }
        else
        {
            buttonList.Remove(FunctionData.Em_Func.Petbonus);
        }
    }

    /// <summary>
    /// Mail, task, weapon task, star, holiday and open-server changes refresh their existing list
    /// entries instead of adding or removing them.
    /// </summary>
    void SetMail()
    {
        buttonList.Refresh(FunctionData.Em_Func.Mail);
    }
    
    void SetTask()
    {
        buttonList.Refresh(FunctionData.Em_Func.Task);
    }

    void SetWeaponTask()
    {
        buttonList.Refresh(FunctionData.Em_Func.WeaponTask);
    }

    void SetStar()
    {
        buttonList.Refresh(FunctionData.Em_Func.Star);
    }
    
    void SetHoliday()
    {
        buttonList.Refresh(FunctionData.Em_Func.Holiday);
    }
    
    void SetOpenServer()
    {
        buttonList.Refresh(FunctionData.Em_Func.OpenServer);
    }
    
    /// <summary>
    /// The hint is updated only when ads are enabled, since the video button is hidden otherwise.
    /// IsDoubleMoreVedio decides whether the hint is shown.
    /// </summary>
    void SetAd()
    {
        if (AdmobBehaviourScript.getOrCreateInstance().isAdmob_enabled)
        {
            GameObject showobj=rootGameObject.transform.Find("Panel_boss/Button_Video/e_Main").gameObject;
            showobj.SetActive(Singleton<AdvertisementData>.Instance.IsDoubleMoreVedio());
        }
    }
    
    /// <summary>
    /// The down arrow gets a red dot if any list unit's own Panel_Red is active; the loop stops at
    /// the first one found. This keeps a pending item visible even when the list is collapsed. The
    /// activity button's dot comes from ActivityData on its own.
    /// </summary>
    void SetActivity()
    {
        bool hasRedPoint = false;
        if(buttonList.GetAllUnits()!=null) { 
            foreach (GameObject unit in buttonList.GetAllUnits().Values)
            {
                GameObject redPoint = UIPanel.FindObject(unit, "Panel_Red");
                if (redPoint.activeSelf)
                {
                    hasRedPoint = true;
                    break;
                }
            }
        }

        rootGameObject.transform.Find("u_top_bg/Button_arrow1_dowm/e_Main").gameObject.SetActive(hasRedPoint);
        bool hasActivity = Singleton<ActivityData>.Instance.IsShowRedDot();
        rootGameObject.transform.Find("u_top_bg/Button_activity/e_Main").gameObject.SetActive(hasActivity);
    }
    
    void SetAchiveMent()
    {
        bool hasRedPoint = Singleton<AchievementData>.Instance.IsShowRedDot();
        rootGameObject.transform.Find("u_top/Panel_rank/Button_achevements/e_Main").gameObject.SetActive(hasRedPoint);
    }

    /// <summary>
    /// When the weapon button should be hidden, both variants are hidden and the method returns
    /// early. Otherwise exactly one is shown: Button_weapon when the player has no gems,
    /// Button_weapon2 when they have some. The red point needs the weapon function to be open plus
    /// a transfer dot, an advance dot or any gems.
    /// </summary>
    void SetWeaponBtn()
    {
        GameObject btnOn = UIPanel.FindObject(rootGameObject, "Panel_boss/weapon/Button_weapon");
        GameObject btnOff = UIPanel.FindObject(rootGameObject, "Panel_boss/weapon/Button_weapon2");
        GameObject redPoint = UIPanel.FindObject(rootGameObject, "Panel_boss/weapon/e_Main");
        
        bool isShow = Singleton<WeaponData>.Instance.IsShowWeaponBtn();
        btnOn.SetActive(isShow);
        btnOff.SetActive(isShow);
        if (!isShow)
            return;
        
        bool isShowTransRedDot = Singleton<WeaponData>.Instance.IsShowTransRedDot();
        bool isShowAdvRedDot = Singleton<WeaponData>.Instance.IsShowAdvanceRedDot();
        
        bool isHaveGem = Singleton<MoneyData>.Instance.GetWeaponGem() > 0;

        bool isWeaponOpen = Singleton<FunctionData>.Instance.IsOpen(FunctionData.Em_Func.Weapon);
        bool isShowRedPoint = isWeaponOpen && (isShowTransRedDot || isShowAdvRedDot || isHaveGem);
        
        btnOn.SetActive(!isHaveGem);
        btnOff.SetActive(isHaveGem);
        redPoint.SetActive(isShowRedPoint);
    }

    /// <summary>
    /// Accepts any value and writes its ToString() into the Text component at the given path. A
    /// wrong path makes Find return null, and the call throws.
    /// </summary>
    void SetTextValue(string name, object value)
    {
        rootGameObject.transform.Find(name).GetComponent<Text>().text = value.ToString();
    }

    void InitSkill()
    {
        for (int i = 1; i <= 6; i++)
        {
            string name = "u_bottom_bg/Panel_skill/Panel_skill" + i;
            GameObject skill = rootGameObject.transform.Find(name).gameObject;
            bool unlock = true;
            if (unlock)
            {
                skill.transform.Find("Image_lock").gameObject.SetActive(unlock);
            }
            else
            {
                bool isCD = false;
                skill.transform.Find("Image_cd1").gameObject.SetActive(isCD);
            }
        }
    }

    /// <summary>
    /// Looks for a direct child of LayerMenu whose name equals the given name. If that child has a
    /// PanelUpDownComp, it plays the close sound, tweens the panel closed and returns true, so the
    /// caller does not push a new one. If the child exists without that component, it returns
    /// false. If no child is found, it dispatches EVT_MAIN_MENU_CLEAR with null and returns false.
    /// </summary>
    private bool ClosePanelIfExist(string name)
    {
      
        Transform trans = GlobalVar.LayerMenu.gameObject.transform.Find(name);
      
        if (trans != null)
        {
            PanelUpDownComp comp = trans.GetComponent<PanelUpDownComp>();
            if (comp != null)
            {
                SoundManager.Instance.PlaySound("ui_view_close");
                comp.TweenClose(true);
                return true;
            }
        }
        else
        {
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_MAIN_MENU_CLEAR, null);
        }
        return false;
    }

    /// <summary>
    /// Dispatches EVT_GAME_EXIT to all listeners when the main screen is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GAME_EXIT, null);
    }

    /// <summary>
    /// Steps through quality levels 0 to 5 and wraps around, so 4 becomes 5 and 5 becomes 0. The
    /// true argument also applies the expensive changes. The label needs an object at
    /// Canvas/Button/Text, otherwise Find returns null.
    /// </summary>
    public void ChangeQuality()
    {
        int quality = UnityEngine.QualitySettings.GetQualityLevel();

        Debuger.Log("QualitySettings----:" + quality);

        quality++;

        if (quality > 5)
        {
            quality = 0;
        }

        UnityEngine.QualitySettings.SetQualityLevel(quality, true);

        GameObject qualityText = GameObject.Find("Canvas/Button/Text");
        qualityText.GetComponent<Text>().text = "QualityLevel:" + quality;
    }

}
}
