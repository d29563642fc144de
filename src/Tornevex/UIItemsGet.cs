/*
 * A confirmation popup that shows up to three received items, each as an icon plus "name x count"
 * text, above a message line. OnStart hides all three icon and count slots, and OnInit turns back
 * on one slot per item and fills it. The OK button closes the panel and then calls the stored
 * callback, if any, with an empty string.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
	public class UIItemsGet : UIPanel
	{
		protected override void InitPrefabPath()
		{
			this.prefab_path = "UI/Common/";
			this.prefab_name = "UITip2";
		}

		protected override void BindListeners()
		{
			this.BindListener("Bnt_ok", new Action<BaseEventData>(this.OnBtnOk), EventTriggerType.PointerClick);
		}

		protected override void OnStart()
		{
			Debuger.Log("[UIItemsGet] OnStart");
			for (int i = 1; i <= 3; i++)
			{
				base.FindObject("Image_bg2/Img_ico" + i).SetActive(false);
				base.FindObject("Image_bg2/txt_num" + i).SetActive(false);
			}
		}

		public virtual void OnInit(List<ItemDetailInfo> items, string msg, PopManager.PopCallBack okCallBack)
		{
			Debuger.Log("[UIItemsGet OnInit]");
			this._okCallBack = okCallBack;
			for (int i = 1; i <= items.Count; i++)
			{
				ItemDetailInfo itemDetailInfo = items[i - 1];
				// The prefab has only three slots (Img_ico1 to Img_ico3, the ones OnStart hides),
				// so items past the third are dropped. For example, five items fill slots 1 to 3
				// and the loop stops at i = 4.
				if (i > 3)
				{
					break;
				}
				base.FindObject("Image_bg2/Img_ico" + i).SetActive(true);
				base.FindObject("Image_bg2/txt_num" + i).SetActive(true);
				base.SetImage("Image_bg2/Img_ico" + i, itemDetailInfo.ico);
				base.SetTextValue("Image_bg2/txt_num" + i, itemDetailInfo.name + " x " + itemDetailInfo.countDesc);
			}
			base.SetTextValue("Image_bg2/txt", msg);
		}

		private void OnBtnOk(BaseEventData eventData)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			base.CloseSelf();
			// The callback may be null, so it is only invoked when one was supplied. It runs after
			// CloseSelf.
			if (this._okCallBack != null)
			{
				this._okCallBack(string.Empty);
			}
		}

		private GameObject _btnOk;

		private PopManager.PopCallBack _okCallBack;
	}
}
