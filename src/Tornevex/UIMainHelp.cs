/*
 * Help panel that plays the open sound on start. Its close button plays the close sound and calls
 * CloseSelfOnly, unlike the CloseSelf the mine panels use.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIMainHelp : UIPanel
    {
        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Main/";
            this.prefab_name = "UIMainHelp";
        }

        //绑定监听事件
        protected override void BindListeners()
        {
            this.BindListener("btnClose", this.OnBtnClose);
        }

        protected override void OnStart()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
        }

        /// <summary>
        /// Takes no data and does nothing.
        /// </summary>
        public virtual void OnInit()
        {

        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelfOnly();
        }
    }
}
