/*
 * Shows the guild war help panel from its prefab. Its only interaction is the close button, which
 * plays the close sound and closes the panel.
 */
using UnityEngine;

namespace Tornevex
{
	/// <summary>
    /// UI积分战帮助界面
    /// </summary>
    public class UIGuildWarHelp : UIPanel
	{
		// ------------------------------------
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/GuildWar/";
			prefab_name = "UIGuildWarHelp";
		}
		// ------------------------------------
        protected override void BindListeners()
        {
            // No other controls are bound.
            this.BindListener("Btn_Close", this.OnBtnClose);
        }

		public virtual void OnInit()
		{
			Debuger.Log("[UIGuildWarHelp OnInit]");
		}

		protected override void OnStart()
		{

		}
		// 按钮回调 ------------------------------------
		void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}
	}
}
