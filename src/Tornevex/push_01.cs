/*
 * Defines the guild help panel, which loads its prefab from the UI/Guild folder and logs when
 * initialised. Its close button plays a close sound and then closes the panel.
 */
namespace Tornevex
{
	//************************************************************
	// UIGuildHelp
	//************************************************************
	public class UIGuildHelp : UIPanel
	{
		public UIGuildHelp(){}

		protected override void InitPrefabPath()
		{
			prefab_path = "UI/Guild/";
			prefab_name = "UIGuildHelp";
		}

		protected override void BindListeners()
		{
			BindListener("btnClose", OnBtnClose);
		}

		//入口
		public virtual void OnInit()
		{
			Debuger.Log("[UIGuildHelp OnInit]");
		}

		protected override void OnStart()
		{

		}

		private void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}
	}
}
