/*
 * Shows a panel with two buttons: one asks the Lorvoto SDK for an app review, the other asks it to
 * pick an album image and report the result to callback methods on the "Main Camera" object.
 * OnInit shows the review button according to _goPJ, which the shown code leaves true.
 */
namespace Tornevex
{
	using UnityEngine;
	using cs;

	public class UIFiveStar : UIPanel
	{
		private bool _goPJ = true;
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/Holiday/";
			prefab_name = "UIFiveStar";
		}

		protected override void BindListeners()
		{
			BindListener("Panel/List/Viewport/Content/btnPingjia", OnBtnPJ);
			BindListener("Panel/List/Viewport/Content/btnXiangce", OnBtnXC);
		}

		protected override void OnStart()
		{
			Debuger.Log("[UIFiveStar] OnStart");
		}

		public virtual void OnInit()
		{
			Debuger.Log("[UIFiveStar OnInit]");
			this.FindObject("Panel/List/Viewport/Content/btnPingjia").SetActive(_goPJ);
		}

		private void OnBtnPJ()
		{
			Debuger.Log("去评价");
			Lorvoto.Lorvoto.Instance.Review();
		}
		private void OnBtnXC()
		{
			Debuger.Log("去相册");
			//打开相册接口
			Lorvoto.Lorvoto.Instance.PickImageFromAlbum("Main Camera", "PickImageFromAlbumSDKCallbackOK", "PickImageFromAlbumSDKCallbackFail");
		}
	}
}
