/*
 * Panel that starts an offline auto-fight. OnInit shows the reward time and the cost, and offers
 * either a paid start or a free start depending on whether a card buff has time left. Either start
 * sends the request to AutofightModel and shows a waiting indicator. on_S2C_AutoFightStart then
 * hides the indicator, closes the panel and tells FightManager to begin.
 */
using cs;
using UnityEngine;
using UnityEngine.UI;

//离线挂机开始
namespace Tornevex
{
    public class UIAutoStart : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Auto/";
            prefab_name = "UIAuto";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
            BindListener("btnOut", OnBtnClose);
            BindListener("btnAuto", OnBtnAutofight);
            BindListener("btnFreeAuto", OnBtnFreeAutofight);
            BindListener("btnShop", OnBtnShop);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAutoStart] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIAutoStart OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");
            int endLevel;
            int reward_time;
            AutofightModel.Instance.GetMaxLevelAndTime(out endLevel, out reward_time);
            SetTextValue("txtGrade", RebornData.Instance.GetAutoFightMaxLevel());
            SetTextValue("txtTime", GameUtils.Sec2HMS(reward_time));
            SetTextValue("btnAuto/txtCost", GameConst_info.GetIntValue("AUTOFIGHT_COST"));
            // The paid button is disabled when money is below AUTOFIGHT_COST, e.g. 400 against a
            // cost of 500.
            FindComponent<Button>("btnAuto").interactable = MoneyData.Instance.GetMoney() >= GameConst_info.GetIntValue("AUTOFIGHT_COST");
            // With buff time above zero only the free button is shown; the paid button, txt5 and
            // the shop button are hidden.
            bool hasCardBuff = BuffData.Instance.GetCardBuffLeftTime() > 0;
            FindObject("btnAuto").SetActive(!hasCardBuff);
            FindObject("btnFreeAuto").SetActive(hasCardBuff);
            FindObject("txt5").SetActive(!hasCardBuff);
            FindObject("btnShop").SetActive(!hasCardBuff);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelfOnly();
        }

        private void OnBtnAutofight()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Money is deducted locally before the request is sent, not after the server reply.
            MoneyData.Instance.CostMoney(GameConst_info.GetIntValue("AUTOFIGHT_COST"));
            AutofightModel.Instance.SendAutofight(false);
            PopManager.Instance.ShowWaiting();
        }

        private void OnBtnFreeAutofight()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Passing true marks the request as the free, buff-based start.
            AutofightModel.Instance.SendAutofight(true);
            PopManager.Instance.ShowWaiting();
        }

        private void OnBtnShop()
        {
            // The shop is pushed first, then this panel closes itself.
            GlobalVar.LayerUI.PushPanel<UIShop>();
            OnBtnClose();
        }

        /// <summary>
        /// Server reply to either start request; it ends the waiting state shown by the buttons.
        /// </summary>
        public void on_S2C_AutoFightStart(S2C_AutoFightStart data)
        {
            PopManager.Instance.CloseWaiting();
            OnBtnClose();
            FightManager.Instance.AutoFightStart();
        }
    }
}
