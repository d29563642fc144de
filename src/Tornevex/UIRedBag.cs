/*
 * Shows the red bag holiday: reward counts, the current bag value, the remaining cost to the next
 * bag and a countdown. InitUI reads the cached hdata from HolidayData and enables the open button
 * only when the value is above zero. Pressing the button sends C2S_HolidayRedBag, swaps the bag
 * images and shows a waiting popup. The reply restores the images after a half-second tween, shows
 * the received items and rebuilds the UI. Server pushes replace the cached hdata and refresh the
 * same way, and the timer closes the panel when the holiday ends.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIRedBag : UIPanel
    {
        private Timer _timer;

        public UIRedBag()
        {

        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UIRedBag";
        }

        protected override void BindListeners()
        {

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIRedBag] OnStart");
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, new Timer.CallBack(OnTimer)).Triggle();
            
        }


        public virtual void OnInit()
        {
            Debuger.Log("[UIRedBag OnInit]");
            //init  desc
            this.SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get((int)EM_HolidayType.RED_BAG).id));
            InitUI();
        }
        private void InitUI()
        {
            var hinfo = Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.RED_BAG).hdata;
            // getRewards must hold at least two entries, because indexes 0 and 1 are read
            // directly.
            this.SetTextValue("PanelBag/TxtNumber1",hinfo.getRewards[0]);
            this.SetTextValue("PanelBag/TxtNumber2", hinfo.getRewards[1]);
            this.SetTextValue("PanelBag/TxtNumber3", hinfo.value);
            var cost = GetNeedCost(hinfo.money);
            this.SetTextValue("PanelBag/TxtNumber4", cost.ToString());
            BindListener(gameObject.transform.Find("PanelBag/Button"), OnOpenRedBag);
            // With a value of 0 the button cannot be pressed and its touming child is hidden.
            gameObject.transform.Find("PanelBag/Button").GetComponent<Button>().interactable = hinfo.value > 0;
            gameObject.transform.Find("PanelBag/Button/touming").gameObject.SetActive(hinfo.value > 0);
        }
        public void OnOpenRedBag()
        {
            C2S_HolidayRedBag req = new C2S_HolidayRedBag
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            Singleton<NetManager>.Instance.Send(req);
            // The button stays disabled until the reply, where InitUI sets it again from the new
            // value.
            gameObject.transform.Find("PanelBag/Button").GetComponent<Button>().interactable = false;
            gameObject.transform.Find("PanelBag/RedBag/bag1").gameObject.SetActive(false);
            gameObject.transform.Find("PanelBag/RedBag/bag2").gameObject.SetActive(true);
            gameObject.transform.Find("PanelBag/e_bag").gameObject.SetActive(true);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_HolidayRedBag(S2C_HolidayRedBag data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // The tween's update callback is empty, so it serves only as a 0.5-second delay before
            // the completion step.
            LeanTween.value(0f, 1f, 0.5f).setOnUpdate((float val) =>
            {
            }).setOnComplete(() =>
            {
                gameObject.transform.Find("PanelBag/RedBag/bag1").gameObject.SetActive(true);
                gameObject.transform.Find("PanelBag/RedBag/bag2").gameObject.SetActive(false);
                gameObject.transform.Find("PanelBag/e_bag").gameObject.SetActive(false);
                PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
                InitUI();
            }
            );
        }

        public void on_S2C_HolidayPushRedBagHData(S2C_HolidayPushRedBagHData data)
        {
            Singleton<HolidayData>.Instance.GetHolidayUnitInfo(EM_HolidayType.RED_BAG).hdata = data.hdataInfo;
            InitUI();
        }

        /// <summary>
        /// Returns how much more is needed to reach the next multiple of GET_RED_BAG_COST. With a
        /// base of 100 and costM 250, 250 % 100 = 50, so 50 is returned; with costM 200 it returns
        /// the full 100. The base must be nonzero.
        /// </summary>
        private int GetNeedCost(int costM)
        {
            var basecost = GameConst_info.GetIntValue("GET_RED_BAG_COST");
            return basecost - costM%basecost;
        }

        public void OnTimer(int count)
        {
            SetLeftTime();

            if (Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.RED_BAG) <= 0)
            {
                CloseSelfOnly();
            }
        }
        public void SetLeftTime()
        {
            //获取活动剩余时间
            var str = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.RED_BAG));
            SetTextValue("Panel/TxtTime", str);
        }
    }
}
