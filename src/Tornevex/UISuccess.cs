/*
 * A success message popup. OnInit writes the text into its UISuccess child and sets that child's
 * animation end callback to Close, so the popup dismisses itself when the animation finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;
namespace Tornevex
{
    public class UISuccess : UIPanel
    {
        /// <summary>
        /// When set, Close calls it with an empty string before closing.
        /// </summary>
        private PopManager.PopCallBack _callBack;
        // Use this for initializationa
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Arena/";
            prefab_name = "UISuccess";
        }

        protected override void BindListeners()
        {
            //绑定按钮

        }

        protected override void OnStart()
        {
            Debuger.Log("[UISuccess] OnStart");
        }

        public virtual void OnInit(string desc)
        {
            Debuger.Log("[UISuccess OnInit]");
            SetTextValue("UISuccess/Text", desc);
            var ac = gameObject.transform.Find("UISuccess").gameObject.GetComponent<AnimationComp>();
            ac.EndCallBack = Close;
        }
        public void Close()
        {
            if (_callBack != null)
            {
                _callBack(string.Empty);
            }
            CloseSelfOnly();
        }


    }
}
