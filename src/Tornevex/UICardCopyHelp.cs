/*
 * Help panel for the card dungeon: it loads the UICardCopyHelp prefab, plays an open sound on
 * start and a close sound before closing itself from btnClose.
 */
using UnityEngine;

namespace Tornevex
{
	// 卡册副本帮助界面
	public class UICardCopyHelp : UIPanel 
	{
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/CardCopy/";
			prefab_name = "UICardCopyHelp";
		}

		protected override void BindListeners()
		{
			BindListener("btnClose", OnBtnClose);
		}

		// 初始化
		protected override void OnStart()
		{
			Debuger.Log("[UICardCopyHelp] OnStart");
			SoundManager.Instance.PlayOneShot("ui_view_open");
		}

		// 数据加载完毕并展示
		public virtual void OnInit()
		{
			Debuger.Log("[UICardCopyHelp OnInit]");
		}

		// 关闭当前界面
		private void OnBtnClose()
		{			
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}
	}
}
