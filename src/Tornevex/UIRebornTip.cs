/*
 * Shows a summary of reborn rewards: a soul total, the bonus ratio that matches it and the gold
 * gained, with one OK button to close it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{	
	public class UIRebornTip : UIPanel
	{
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/BB/";
			prefab_name = "UIRebronTip";
		}
		
		protected override void BindListeners()
		{
            this.BindListener("Bnt_ok", this.OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIRebronTip] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIRebronTip OnInit]");
            
            var times = Singleton<StatisticsData>.Instance.GetRebornTimes();
            // Unlike the preview panel, this soul amount adds the current stone count to the
            // reborn soul gain, and the ratio is then computed from that sum.
            var addSoul = Singleton<MoneyData>.Instance.GetStone() + Singleton<RebornData>.Instance.GetRebornAddSoul();
            SetTextValue("Image_bg2/txt_num1", addSoul);
            // As in the preview panel, the ratio uses the reborn count plus one.
            var addRatio = StatisticsData.GetSoulRatio(addSoul, times + 1);

            SetTextValue("Image_bg2/txt_num2", "+" + GameUtils.Number2Percent(addRatio, 1000));
            SetTextValue("Image_bg2/txt_num3", "+" + GameUtils.Number2Percent(addRatio, 1000));
            var addGold = Singleton<RebornData>.Instance.GetRebornAddGold();
            SetTextValue("Image_bg2/txt_num4", (addGold).ToNumStr());
        }
		private void OnBtnClose()
        {
	        SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelfOnly();
        }
	}
}
