/*
 * A waiting indicator whose spinner and mask stay hidden at first and appear only if the panel is
 * still open when a one-shot 0.5 timer fires. Short waits that close it before then show nothing.
 * Close just closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class UIWaiting : UIPanel
    {
        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Common/";
            this.prefab_name = "UIWaiting";
        }
        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIWaiting] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIWaiting OnInit]");
            // Both parts are hidden at once so that short waits show no flicker.
            FindObject("panelWaiting").SetActive(false);
            FindObject("panelMask").SetActive(false);
            // Non-looping, so Show runs at most once for each OnInit; the timer is tied to this
            // panel's game object.
            TimeUtils.Instance.SetTimer(gameObject, 0.5, Show, false);
        }

        /// <summary>
        /// The count argument from the timer callback is ignored.
        /// </summary>
        private void Show(int count)
        {
            FindObject("panelWaiting").SetActive(true);
            FindObject("panelMask").SetActive(true);
        }

        public void Close()
        {
            CloseSelfOnly();
        }

    }

}
