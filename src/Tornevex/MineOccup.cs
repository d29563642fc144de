/*
 * Confirms a move to another mine by showing the player's current mine beside the target, plus the
 * remaining occupy count. A countdown started in OnStart closes the panel if nothing is chosen in
 * time. Confirming spends one occupy use through MineData and sends the request with a waiting
 * indicator. With no uses left, it asks MineData to buy more and retries from BuyOccCallBack. The
 * server reply closes both the indicator and the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class MineOccup : UIPanel
    {
        /// <summary>
        /// Target mine id set by OnInit and passed to SendOcc; it is -1 before that.
        /// </summary>
        private int _mineId = -1;
        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Mine/";
            this.prefab_name = "MineOccup";
        }

        //绑定监听事件
        protected override void BindListeners()
        {
            this.BindListener("panelOccup/btnOcc", this.OnBtnOcc);
            this.BindListener("panelOccup/btnCancel", this.OnBtnClose);
            this.BindListener("panelOccup/btnClose", this.OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[MineOccup] OnStart");
            //倒计时
            this.SetTextValue("panelOccup/txtCountDown", 30);
            Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, OnTimer, true);
        }

        public void OnTimer(int count)
        {
            // The shown value is 30 minus the count the timer passes in. A count of 12 shows 18,
            // and any count of 30 or more closes the panel.
            var show = 30 - count;
            this.SetTextValue("panelOccup/txtCountDown", show);
            if (show <= 0)
            {
                this.CloseSelf();
            }
        }

        public virtual void OnInit(int mineId)
        {
            Debuger.Log("[MineOccup OnInit]" + mineId);
            _mineId = mineId;

            var left = Singleton<MineData>.Instance.GetLeftOwnTimes();
            this.SetTextValue("panelOccup/txtOccTimes", left);

            // panelOld shows the player's current mine. If no info is found for that id,
            // ShowMineInfo uses the no-mine layout.
            this.ShowMineInfo(this.FindObject("panelOccup/panelOld"), Singleton<MineData>.Instance.GetMyMineId());
            this.ShowMineInfo(this.FindObject("panelOccup/panelNew"), mineId);
        }

        private void ShowMineInfo(GameObject panelMine, int mineId)
        {
            MineDef_info mineInfo = Singleton<MineData>.Instance.GetMineInfoById(mineId);
            // Null info means no mine: the name becomes the none text, the zone line is hidden,
            // and production shows 0 with a default icon.
            if (mineInfo != null)
            {

                int product = Singleton<MineData>.Instance.GetMineProduct(mineId) * 60;
                var zone = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_MineZone"), Singleton<MineData>.Instance.GetMineZoneById(mineId));
                SetTextValue(panelMine, "txtMineName", Singleton<LangData>.Instance.Get("mine_def_info_name_" + mineInfo.level));
                SetTextValue(panelMine, "txtZoneName", zone);
                SetTextValue(panelMine, "txtChanliang", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_ProductPerHour"), product));
                SetImage(panelMine, "imgMIne", mineInfo.icon);
            }
            else
            {
                SetTextValue(panelMine, "txtMineName", Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_HaveNone"));
                FindObject(panelMine, "txtZoneName").SetActive(false);
                SetTextValue(panelMine, "txtChanliang", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_ProductPerHour"), 0));
                SetImage(panelMine, "imgMIne", "UGUI/UI/Mine/Mine_0");
            }
        }

        private void OnBtnOcc()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            // The request is sent only when CostLeftOwnTimes returns true. Otherwise a purchase is
            // offered and the send waits for BuyOccCallBack.
            if (Singleton<MineData>.Instance.CostLeftOwnTimes())
            {
                Singleton<MineData>.Instance.SendOcc(_mineId);
                Singleton<PopManager>.Instance.ShowWaiting();
            }
            else
            {
                //提示购买占领次数
                Singleton<MineData>.Instance.BuyOccTimes(BuyOccCallBack);
            }
        }

        public void BuyOccCallBack()
        {
            SoundManager.Instance.PlayOneShot("ui_buy_item");

            // After buying, the count is checked again, and the request is sent only if a use can
            // now be taken.
            if (Singleton<MineData>.Instance.CostLeftOwnTimes())
            {
                Singleton<MineData>.Instance.SendOcc(_mineId);
            }
        }

        public void on_S2C_MineOccupy(S2C_MineOccupy data)
        {
            // Clears the waiting indicator opened in OnBtnOcc, then closes the panel.
            Singleton<PopManager>.Instance.CloseWaiting();
            CloseSelf();
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

    }
}
