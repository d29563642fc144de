/*
 * A reward popup that plays a sound on open and lists items in a one-row asynchronous scroll view,
 * using the UnitItemsTip prefab under the "items" object. OnStart creates and configures the
 * scroll view. OnInit stores the item list and adds each item's index as a key. The scroll view
 * then hands each key back to SetButtonUnit to fill that cell. OnInit needs the scroll view that
 * OnStart creates.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
	public class UIItemsTip : UIPanel
	{
		protected override void InitPrefabPath()
		{
			this.prefab_path = "UI/Common/";
			this.prefab_name = "UIItemsTip";
		}

		protected override void BindListeners()
		{
			// The listener is bound to the panel's root object, so a click anywhere on the panel
			// closes it and runs the callback.
			UIPanel.BindListener(base.gameObject, new Action<BaseEventData>(this.OnBtnOk), EventTriggerType.PointerClick);
		}

		protected override void OnStart()
		{
			SoundManager.Instance.PlayOneShot("ui_reward_get");
			Debuger.Log("[UIItemsGet] OnStart");
			GameObject gameObject = base.FindObject("items");
			this._scrollViewAsync = gameObject.AddComponent<ScrollViewAsync>();
			this._scrollViewAsync.SetRows(1);
			this._scrollViewAsync.SetDatas();
			this._scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Common/", "UnitItemsTip"));
			this._scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.SetButtonUnit));
		}

		public virtual void OnInit(List<ItemDetailInfo> items, PopManager.PopCallBack callback)
		{
			Debuger.Log("[UIItemsTip OnInit]");
			this._items = items;
			this._callBack = callback;
			for (int i = 0; i < items.Count; i++)
			{
				this._scrollViewAsync.Add(i);
			}
		}

		private void SetButtonUnit(GameObject unit, object key)
		{
			// The key is the int index that OnInit added, so it points straight into _items.
			ItemDetailInfo itemDetailInfo = this._items[(int)key];
			string text = itemDetailInfo.name + " X " + itemDetailInfo.countDesc;
			// A countDesc that already carries "+", "x" or "X" is appended directly. "+50" gives
			// name + "+50", while a plain "5" gives name + " X 5".
			if (itemDetailInfo.countDesc.Contains("+") || itemDetailInfo.countDesc.Contains("x") || itemDetailInfo.countDesc.Contains("X"))
			{
				text = itemDetailInfo.name + itemDetailInfo.countDesc;
			}
			UIPanel.SetTextValue(unit, "txtCount", text);
			UIPanel.SetTextValue(unit, "txtCountLong", text);
			// A single item shows the long text field and hides the short one. Two or more items
			// show the short one instead. Both fields always receive the same text.
			if (this._items.Count == 1)
			{
				UIPanel.FindObject(unit, "txtCount").SetActive(false);
				UIPanel.FindObject(unit, "txtCountLong").SetActive(true);
			}
			else
			{
				UIPanel.FindObject(unit, "txtCount").SetActive(true);
				UIPanel.FindObject(unit, "txtCountLong").SetActive(false);
			}
			UIPanel.SetImage(unit, "Icon", itemDetailInfo.icon);
		}

		private void OnBtnOk(BaseEventData eventData)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			// The panel closes before the callback runs, and the callback gets an empty string
			// only when it is non-null.
			base.CloseSelfOnly();
			if (this._callBack != null)
			{
				this._callBack(string.Empty);
			}
		}

		private ScrollViewAsync _scrollViewAsync;

		private PopManager.PopCallBack _callBack;

		private List<ItemDetailInfo> _items;
	}
}
