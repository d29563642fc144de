/*
 * A pop-up that shows an icon and a description, then closes itself when the animation on its
 * "UIOpen2" child ends. OnInit fills the content and registers Close as the animation's end
 * callback. Close then runs the caller's callback with an empty string before closing the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class UIOpen : UIPanel
    {
        private PopManager.PopCallBack _callBack = null;

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Common/";
            this.prefab_name = "UIOpen";
        }
        protected override void BindListeners()
        {

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIOpen] OnStart");
        }

        public virtual void OnInit(string icon, string desc,PopManager.PopCallBack callBack)
        {
            Debuger.Log("[UIOpen OnInit]");
            this._callBack = callBack;
            SetTextValue("UIOpen2/Text", desc);
            SetImage("UIOpen2/Icon", icon);
            AnimationComp anim = gameObject.transform.Find("UIOpen2").gameObject.GetComponent<AnimationComp>();
            // Wires the end of the animation to Close, so the panel closes on its own with no
            // button.
            anim.EndCallBack = Close;

        }


        public void Close()
        {
            if (_callBack != null)
            {
                // The callback always gets an empty string; the pop-up passes no result.
                _callBack.Invoke(string.Empty);
            }
            CloseSelfOnly();
        }
    }
}
