/*
 * A help popup for the altar screen. It loads the UIAltarHelp prefab from UI/Altar/ and plays an
 * open sound on start. Its close button plays a close sound and closes only this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;
namespace Tornevex
{
    public class UIAltarHelp : UIPanel
    {
        // Use this for initialization  
        protected override void InitPrefabPath()
        {

            prefab_path = "UI/Altar/";
            prefab_name = "UIAltarHelp";
        }

        protected override void BindListeners()
        {

            //绑定按钮  
            BindListener("btnClose", OnBtnClose);

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAltarHelp] OnStart");
            SoundManager.Instance.PlayOneShot("ui_view_open");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIAltarHelp OnInit]");
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelfOnly();
        }


    }
}
