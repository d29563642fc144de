/*
 * Offers a choice between an ordinary reborn and a senior reborn and shows the number of the
 * coming reborn. Each button is enabled from current money, reborn count and buff state. Either
 * choice closes the panel and hands the reborn off to RebornData.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{	
	public class UIRebornSelect : UIPanel
	{
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/BB/";
			prefab_name = "UIRebronSenior";
		}
		
		protected override void BindListeners()
		{
            this.BindListener("btnClose", this.OnBtnClose);
            this.BindListener("panel/btnOrdinary", this.OnReborn);
            this.BindListener("panel/btnSenior", this.OnRebornSenior);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIRebornSelect] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIRebornSelect OnInit]");

            var content = String.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Reborn_Tip"),
	            Singleton<StatisticsData>.Instance.GetRebornTimes() + 1);
            SetTextValue("panel/txtTitle", content);
            
            content = String.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Reborn_Desc"), GameConst_info.Get("REBORN_SUPER_LEVEL"));
            
            SetTextValue("panel/txtMsg", content);

            // An ordinary reborn needs a positive reborn count in MoneyData.
            var enable = Singleton<MoneyData>.Instance.GetReborn() > 0;
            FindComponent<Button>("panel/btnOrdinary").interactable = enable;

            // A senior reborn also needs at least REBORN_SUPER_LEVEL past reborns and card buff
            // time left. For example, with a level of 5, five reborns but no buff time leave the
            // button disabled.
            var enableSenior = Singleton<StatisticsData>.Instance.GetRebornTimes() >= GameConst_info.GetIntValue("REBORN_SUPER_LEVEL");

            enableSenior = enableSenior && Singleton<BuffData>.Instance.GetCardBuffLeftTime() > 0;
            
            
            FindComponent<Button>("panel/btnSenior").interactable = enable && enableSenior;
        }
		private void OnBtnClose()
        {
	        SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
        
        private void OnReborn()
        {
            SoundManager.Instance.PlayOneShot("ui_reborn");
            // The panel is closed before RebornData starts the reborn.
            OnBtnClose();
            RebornData.Instance.OnReborn();
        }

        private void OnRebornSenior()
        {
            SoundManager.Instance.PlayOneShot("ui_reborn");
            OnBtnClose();
            RebornData.Instance.OnSuperReborn();
        }
	}
}
