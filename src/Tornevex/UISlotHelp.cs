/*
 * Shows the slot rules panel from UI/Holiday/SoltExplain and plays an open sound when it starts;
 * its close button plays a close sound and closes only this panel.
 */
using UnityEngine;
using cs;

namespace Tornevex
{
    public class UISlotHelp : UIPanel
    {
        public UISlotHelp()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "SoltExplain";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
        }

        public virtual void OnInit()
        {
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelfOnly();
        }
    }
}
