/*
 * Lets the player pick a region from AssetManager.Locations, shown in a one-column ScrollViewAsync
 * built from the UnitRegionChoice prefab. UnitHandler fills each unit by index and marks the
 * current location. A click reloads the remote config for the chosen location, closes the panel
 * with CloseSelfOnly and then calls the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Tornevex
{
	public class UIRegionChoice : UIPanel
	{
		private ScrollViewAsync listAsync;
		//===============================================================
		private UpdateConfigLocation[] _locations;
		[XLua.CSharpCallLua]
		public delegate void SelectCallBack();
		private SelectCallBack _cbSelect;
		//===============================================================

		protected override void InitPrefabPath()
		{
            prefab_path = "UI/Login/";
			prefab_name = "UIRegionChoice";
		}

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
		{
		}

		public void OnInit(SelectCallBack cbSelect)
		{
			SoundManager.Instance.PlayOneShot("ui_view_open");

			Debuger.Log("[UIRegionChoice OnInit]");
			_locations = Singleton<AssetManager>.Instance.Locations;
			_cbSelect = cbSelect;

			GameObject unitPrefab = (GameObject)GameUtils.LoadObject("UI/Login/", "UnitRegionChoice");
			GameObject panelServerList = GameObject.Find("panelServerList");
			listAsync = panelServerList.AddComponent<ScrollViewAsync>();
			listAsync.SetCols(1);
			listAsync.SetProfab(unitPrefab);
			listAsync.SetHandler(UnitHandler);
			// With a null or empty location list SetDatas is never called, so the list stays
			// empty.
			if (_locations != null && _locations.Length > 0)
			{
				listAsync.SetDatas(0, _locations.Length);
			}
		}

		void OnBtnClose()
        {
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}

		public void UnitHandler(GameObject unit, object oId)
		{
			// oId is the list index, so oId 2 renders _locations[2]. A location counts as selected
			// when its name matches the current one, which hides Image and shows Image2 for that
			// unit.
			UpdateConfigLocation location = _locations[Convert.ToInt32(oId)];
			UpdateConfigLocation currLocation = Singleton<AssetManager>.Instance.CurrentLocation;
			bool isSelected = location.name == currLocation.name;

			unit.name = location.name.ToString();
			UIPanel.BindListener(unit, () =>
			{
				OnClickUnit(location);
			});
			unit.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_" + location.lang);
			unit.transform.Find("Image").gameObject.SetActive(!isSelected);
			unit.transform.Find("Image2").gameObject.SetActive(isSelected);
		}

		private void OnClickUnit(UpdateConfigLocation location)
		{
			SoundManager.Instance.PlayOneShot("ui_card_click");

			// The reload is requested before the panel closes and before _cbSelect runs, so the
			// callback runs only after the new location has been passed to AssetManager.
			Singleton<AssetManager>.Instance.ReloadRemoteConfig(location.name);

			CloseSelfOnly();
			_cbSelect();
		}
	}
}
