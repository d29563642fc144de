/*
 * Runs a timed shop panel whose item list lives in GlobalVar.Me.randomShopData.black_list and is
 * priced in the money held by MoneyData. OnInit either asks the server for a new list when the
 * stored cooldown time has passed, or starts the countdown timer and builds the list from cached
 * data. The refresh reply replaces the cached list, restarts the timer and fills or resets the
 * scroll view. FillUnit then draws each row and binds its buy button. BuyGoods records the chosen
 * index in gIndex, which the buy reply reads back to find the purchased entry, so only one pending
 * purchase is tracked at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using cs;
namespace Tornevex
{
	public class UIShopBlack : UIPanel
	{
	    /// <summary>
	    /// Created by InitShopList and null until then; the refresh reply uses this null check to
	    /// decide between building the list and resetting it.
	    /// </summary>
	    ScrollViewAsync scrollViewAsync;
	    GameObject ShopUnit;
	    /// <summary>
	    /// 1-based index of the last item a buy request was sent for.
	    /// </summary>
	    int gIndex;
		/// <summary>
		/// Stopped by FillTime when the cooldown expires; the refresh reply creates it or adds it
		/// back.
		/// </summary>
		Timer _timer;
		int dTimes = 1;
		/// <summary>
		/// Set by the refresh reply and cleared when the first row animation completes, so only
		/// rows filled soon after a refresh spin.
		/// </summary>
		bool needRotate;
 
		public UIShopBlack()
		{
			// InitTitle changes the button icon on this loaded object itself, before InitShopList
			// hands it to the scroll view as the row template.
			ShopUnit = (GameObject)GameUtils.LoadObject("UI/Shop/","ShopUnit_random");    
		}
	    protected override void InitPrefabPath()
	    {
            prefab_path = "UI/Shop/";
            prefab_name = "UIRandomShop";
	    }
 
	    protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
	        Debuger.Log("[UIShopBlack] OnStart");
        }
		
		/// <summary>
		/// Must run after the panel's gameObject exists, because every step looks up children under
		/// it.
		/// </summary>
		public virtual void OnInit()
		{
	        Debuger.Log("[UIShopBlack OnInit]");
	        FillMoneyInfo();
	        // The money listener only updates the top money label; buy and refresh buttons keep
	        // their interactable state until they are redrawn.
	        Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_MONEY, (object val) => {
	            FillMoneyInfo();
	        });

	        InitTitle();
	        // For example, with a cooldown of 1000 and a server time of 1005, the list has
	        // expired, so a refresh with type 1 is requested and the panel waits for the reply.
	        if (GlobalVar.Me.randomShopData.black_cdTime <= Singleton<TimeUtils>.Instance.serverTime) {
	            //需要请求数据
 		        var c = new C2S_RandomShopBlackShopRefresh {
		            oseq = Singleton<NetManager>.Instance.oseq,
		            tm = Singleton<NetManager>.Instance.time,
		            type = 1
		        };
		        Singleton<NetManager>.Instance.Send(c);
		        Singleton<PopManager>.Instance.ShowWaiting();
	        } else {
		        // The cached list is still valid here, so no request is made.
		        _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, dTimes, this.FillTime, true);
	            InitRefresh();
	            InitShopList();
	        }
		}
		
		//----[Events Functions Below]----
		void OnBtnClose(BaseEventData eventData)
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}
        private void FillMoneyInfo()
        {
            var txtCost = FindObject("moneyPanel/txtCost").GetComponent<Text>();
            var iMoney = Singleton<MoneyData>.Instance.GetMoney();
            txtCost.text = iMoney.ToString();
        }
        private void InitTitle()
        {
            // Each path must exist in the prefab; Transform.Find returns null otherwise, and the
            // SetActive or GetComponent calls below would throw.
            var Panel_Mystica = gameObject.transform.Find("titlePanel/Panel_Mystica");
            var Panel_Consortia = gameObject.transform.Find("titlePanel/Panel_Consortia");
            var Panel_JJC = gameObject.transform.Find("titlePanel/Panel_JJC");
            var txtDesc = gameObject.transform.Find("moneyPanel/txtDesc");
            var btnPanel = gameObject.transform.Find("btnPanel");
			var imgIcon = gameObject.transform.Find("moneyPanel/imgIcon");
			var imgIconRefreshBtn = gameObject.transform.Find("btnPanel2/btnRefresh/imgMoney");
			var imgIconShopUnit = ShopUnit.transform.Find("Button/imgIcon");
			
			// The panel shares a prefab with other shops, so only this shop's title and controls
			// are left visible.
			Panel_Mystica.gameObject.SetActive(true);
			Panel_Consortia.gameObject.SetActive(false);
			Panel_JJC.gameObject.SetActive(false);
			
			txtDesc.gameObject.SetActive(false);
			btnPanel.gameObject.SetActive(false);
			
			imgIcon.GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_diamonds");
			imgIconRefreshBtn.GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_diamonds");
			imgIconShopUnit.GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/ico/ico_diamonds");
        }
		
		/// <summary>
		/// Replaces the cached list with the server's list and the new cooldown end time. The timer
		/// is re-armed because FillTime stopped it when the previous cooldown ran out; the
		/// HaveTimer check keeps it from being added twice.
		/// </summary>
		public void on_S2C_RandomShopBlackShopRefresh(S2C_RandomShopBlackShopRefresh data)
		{
			GlobalVar.Me.randomShopData.black_cdTime = data.cd_time;
			GlobalVar.Me.randomShopData.black_list.Clear();
			foreach (var item in data.list) {
			    GlobalVar.Me.randomShopData.black_list.Add(item);
			}
	        Singleton<PopManager>.Instance.CloseWaiting();
			if (_timer == null){
				_timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, dTimes, this.FillTime, true);
			} else {
				if (!Singleton<TimeUtils>.Instance.HaveTimer(_timer)){
					Singleton<TimeUtils>.Instance.AddTimer(_timer);
				}
			}
			// Set before the rows are filled so that FillUnit spins them.
			needRotate = true;
			InitRefresh();
			
			//shop list
			if (null == scrollViewAsync) {
				InitShopList();
			} else {
				scrollViewAsync.RemoveAll();
				var iSize = GlobalVar.Me.randomShopData.black_list.Count;
				// FillUnit subtracts 1 from each id it receives, so the ids handed out must start
				// at 1.
				scrollViewAsync.SetDatas(1, iSize);				
			}
		}
		
	    /// <summary>
	    /// Tweens a value from 0 to 360 over 0.5 seconds and rotates the row about its x axis.
	    /// Rotate is relative, so each update applies only the change since the last one. For
	    /// example, updates at 90 and then 200 rotate by 90 and then by 110.
	    /// </summary>
	    void RotateUnit(GameObject unit)
		{
		    if (unit && needRotate)
		    {
				float rated = 0;
		        LeanTween.value(unit, 0, 360, 0.5f).setOnUpdate((float val) => {
		            var deltaVal = val - rated;
		            unit.transform.GetComponent<RectTransform>().Rotate(deltaVal, 0, 0);
		            rated = val;
		        }).setOnComplete(() => {
		            needRotate = false;
		        });
		    }
		}
		
        /// <summary>
        /// Shows the refresh cost with a leading minus and enables the refresh button only when
        /// current money is at least that cost.
        /// </summary>
        private void InitRefresh()
        {
			var iCost = Singleton<ShopRandomData>.Instance.GetBlackRefreshCost();
            FindObject("btnPanel2/btnRefresh/txtCost").GetComponent<Text>().text = "-"+iCost;

            UIPanel.BindListener(FindObject("btnPanel2/btnRefresh"), ()=>{
				Refresh();
			});
			var iHaveMoney = Singleton<MoneyData>.Instance.GetMoney();
			FindObject("btnPanel2/btnRefresh").GetComponent<Button>().interactable = iHaveMoney >= iCost;
        }
		
        /// <summary>
        /// Timer callback. It subtracts server time from the cooldown end to get the remaining
        /// seconds. At zero or below it stops the timer and requests a new list with type 1;
        /// otherwise it writes the remaining time as hours, minutes and seconds.
        /// </summary>
        void FillTime(int times)
        {
			var iCurTime = Singleton<TimeUtils>.Instance.serverTime;
			var iEndTime = GlobalVar.Me.randomShopData.black_cdTime;
            var iS = iEndTime - iCurTime; 
            if (iS <= 0)
		    {
		        if (null != _timer)
		        {
		            _timer.Stop();
		        }
		        //发送数据
		        var c = new C2S_RandomShopBlackShopRefresh {
		            oseq = Singleton<NetManager>.Instance.oseq,
		            tm = Singleton<NetManager>.Instance.time,
		            type = 1
		        };
		        Singleton<NetManager>.Instance.Send(c);
		        Singleton<PopManager>.Instance.ShowWaiting();
		    }
		    else
		    {
            	FindObject("txtTime").GetComponent<Text>().text = GameUtils.Sec2HMS(iS);
            }
        }
        
        /// <summary>
        /// Manual refresh. The cost is deducted through CostMoney before the request is sent, and
        /// nothing is sent when CostMoney returns false. Manual refreshes use type 0, timed ones
        /// type 1.
        /// </summary>
        void Refresh()
        {
			SoundManager.Instance.PlayOneShot("ui_refresh");
			
			var iCost = Singleton<ShopRandomData>.Instance.GetBlackRefreshCost();
            if (Singleton<MoneyData>.Instance.CostMoney(iCost))
            {
		        var c = new C2S_RandomShopBlackShopRefresh {
		            oseq = Singleton<NetManager>.Instance.oseq,
		            tm = Singleton<NetManager>.Instance.time,
		            type = 0
		        };
		        Singleton<NetManager>.Instance.Send(c);
				
		        Singleton<PopManager>.Instance.ShowWaiting();
			}
        }

        /// <summary>
        /// Adds the scroll view component to the shopList child and lays it out as a single column,
        /// one row per list entry.
        /// </summary>
        private void InitShopList()
        {
			var containerview = gameObject.transform.Find("shopList").gameObject;
			scrollViewAsync = containerview.AddComponent< ScrollViewAsync >();
			scrollViewAsync.SetCols(1);
			var iSize = GlobalVar.Me.randomShopData.black_list.Count;
			scrollViewAsync.SetDatas(1, iSize);			
			scrollViewAsync.SetProfab(ShopUnit);
			scrollViewAsync.SetHandler(this.FillUnit);
        }

        /// <summary>
        /// Draws one row. id is a 1-based position, so id 3 reads black_list[2]. A status of 1
        /// marks the item as bought: its button is disabled and relabelled. Otherwise the button is
        /// enabled only when money is at least the price.
        /// </summary>
        void FillUnit(GameObject unit, object id){
            RotateUnit(unit);
            
            int tmpId = System.Convert.ToInt32(id);
			var iShopId = GlobalVar.Me.randomShopData.black_list[tmpId-1].id;
			var iStatus = GlobalVar.Me.randomShopData.black_list[tmpId-1].status;
			var sthop = ShopRandom_info.Get(iShopId);
			var sitem = ItemUtils.GetItemDetailInfo(sthop.item_info);
			
			unit.transform.Find("Panel/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(sthop.icon);
			unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(sitem.ico);
				
			unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = sitem.name;
			unit.transform.Find("txtDesc").GetComponent<Text>().text = "+ "+sitem.countDesc;
			unit.transform.Find("Button/txtCost").GetComponent<Text>().text = "-"+sthop.price;
				
            var iHaveMoney = Singleton<MoneyData>.Instance.GetMoney();
		    UIPanel.BindListener(unit.transform.Find("Button"), ()=> {
			    BuyGoods(tmpId);
			});
			if (iStatus==1){
				unit.transform.Find("Button").GetComponent<Button>().interactable = false;
				unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Had_Buy");
			} else {
				unit.transform.Find("Button").GetComponent<Button>().interactable = iHaveMoney >= sthop.price;
			}

			return;			
		}
		
        /// <summary>
        /// The 1-based index is sent to the server and also kept in gIndex for the reply.
        /// </summary>
        private void BuyGoods(int index)
        {
			SoundManager.Instance.PlayOneShot("ui_buy_item");
			
			gIndex = index;
			
		    var c = new C2S_RandomShopBlackShopBuy {
		        oseq = Singleton<NetManager>.Instance.oseq,
		        tm = Singleton<NetManager>.Instance.time,
		        index = index
		    };
		    Singleton<NetManager>.Instance.Send(c);
			
		    Singleton<PopManager>.Instance.ShowWaiting();
        }
		
		/// <summary>
		/// On ret 0, shows the items of the entry at gIndex and then redraws every row's button
		/// state. This method changes no status itself; it reads the statuses already stored in
		/// black_list.
		/// </summary>
		public void on_S2C_RandomShopBlackShopBuy(S2C_RandomShopBlackShopBuy data)
		{
	        Singleton<PopManager>.Instance.CloseWaiting();
			if (data.ret==0){
				var iShopId = GlobalVar.Me.randomShopData.black_list[gIndex-1].id;
				var stShop = ShopRandom_info.Get(iShopId);
				var itemInfos = ItemUtils.GetItemDetailInfos(stShop.item_info);
				this.PushPanel<UIItemsTip>(new object[] { itemInfos, null });
				//刷新数据
				var iSize = GlobalVar.Me.randomShopData.black_list.Count;
				for(int i=1; i<=iSize; i++){
					var unit = (GameObject)scrollViewAsync.GetUnit(i);
					var iStatus = GlobalVar.Me.randomShopData.black_list[i-1].status;
					if (iStatus==1){
						unit.transform.Find("Button").GetComponent<Button>().interactable = false;
						unit.transform.Find("Button/txtBuy").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Shop_Random_Had_Buy");
					} else {
						var iUnitShopId = GlobalVar.Me.randomShopData.black_list[i-1].id;
						var stUnitShop = ShopRandom_info.Get(iUnitShopId);
						unit.transform.Find("Button").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetMoney() >= stUnitShop.price;
					}
				}
				
				// Money may have changed after the purchase, so the refresh button is rechecked as
				// well.
				var iHaveMoney = Singleton<MoneyData>.Instance.GetMoney();
				var iCost = Singleton<ShopRandomData>.Instance.GetBlackRefreshCost();
				FindObject("btnPanel2/btnRefresh").GetComponent<Button>().interactable = iHaveMoney >= iCost;
			}
		}		
	}
}
