/*
 * Shows a reward popup with a package icon and a single-row scroll of item icons with counts.
 * OnStart creates the scroll. OnInit then adds one entry per item, so it needs OnStart to have run
 * first. Clicking anywhere on the panel closes it and calls the optional callback with an empty
 * string.
 */
namespace Tornevex
{
	using System.Collections.Generic;
	using UnityEngine;

	public class UIGet : UIPanel
	{
		private ScrollViewAsync _scrollViewAsync;
		private PopManager.PopCallBack _okCallBack;
		private List<ItemDetailInfo> _items;
		private string _packageIcon;

		protected override void InitPrefabPath()
		{
			prefab_path = "UI/Holiday/";
			prefab_name = "UIGet";
		}

		protected override void BindListeners()
		{
			BindListener(gameObject, OnBtnOk, UnityEngine.EventSystems.EventTriggerType.PointerClick);
		}

		protected override void OnStart()
		{
			SoundManager.Instance.PlayOneShot("ui_reward_get");
			Debuger.Log("[UIItemsGet] OnStart");

			var obj = FindObject("Image/Scroll");
			_scrollViewAsync = obj.AddComponent<ScrollViewAsync>();
			_scrollViewAsync.SetRows(1);
			_scrollViewAsync.SetDatas();
			_scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Holiday/", "IconUnit"));
			_scrollViewAsync.SetHandler(SetButtonUnit);
		}

		public virtual void OnInit(string packageIcon, List<ItemDetailInfo> items, PopManager.PopCallBack okCallBack)
		{
			Debuger.Log("[UIItemsGet OnInit]");
			_packageIcon = packageIcon;
			_items = items;
			_okCallBack = okCallBack;
			SetImage("Image/Icon", _packageIcon != null ? _packageIcon : string.Empty);
			for (int i = 0; i < items.Count; i++)
			{
				// The list stores indices rather than items, and SetButtonUnit maps each one back
				// into _items, so _items must keep those positions while the popup is open.
				_scrollViewAsync.Add(i);
			}
		}

		private void SetButtonUnit(GameObject unit, object key)
		{
			var index = (int)key;
			var info = _items[index];
			SetTextValue(unit, "TextMoney", "X" + info.countDesc);
			// Each drawn row also resets the main icon: the package icon is used when one was
			// given, otherwise the icon of the row drawn last.
			SetImage("Image/Icon", _packageIcon != null ? _packageIcon : info.icon);
			SetImage(unit, "Ico", info.ico);
		}

		private void OnBtnOk(UnityEngine.EventSystems.BaseEventData eventData)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			// The panel closes before the callback runs, so the callback acts after the popup is
			// gone.
			CloseSelf();
			
			if (_okCallBack!=null)
			{
				_okCallBack(string.Empty);
			}
		}
	}
}
