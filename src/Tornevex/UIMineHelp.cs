/*
 * A UIPanel that loads the UIMineHelp prefab from UI/Mine/; starting it plays the open sound and
 * logs, and its btnClose button plays the close sound and closes the panel.
 */
using UnityEngine;

namespace Tornevex
{
    public class UIMineHelp : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Mine/";
            prefab_name = "UIMineHelp";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIMineHelp] OnStart");
            SoundManager.Instance.PlayOneShot("ui_view_open");
        }


        public virtual void OnInit()
        {
            Debuger.Log("[UIMineHelp OnInit]");
        }

        /* ----------- 事件响应相关 ------- */
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        
    }
}
