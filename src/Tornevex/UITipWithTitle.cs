/*
 * A single-button notice with a title and a message. OnInit stores the OK callback and writes the
 * title and message into the panel's text objects. Pressing the "Bnt_ok" button plays a click
 * sound and closes the panel, then runs the stored callback, if any, with an empty string.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    // 暂时未实现拓展，紧做点击确定处理
    // 之前其他UI 有类似的tip，但架构不同，统一不来

    public class UITipWithTitle : UIPanel
    {
        private GameObject _btnOk = null; // 确定
        private PopManager.PopCallBack _okCallBack = null; // 确定后回掉

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Common/";
            this.prefab_name = "UITipWithTitle";
        }
        protected override void BindListeners()
        {
            this.BindListener("Bnt_ok", this.OnBtnOk);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITipWithTitle] OnStart");
        }

        /// <param name="title">提示标题</param>
        /// <param name="msg">提示内容</param>
        /// <param name="okCallBack">单个确定按钮</param>
        public virtual void OnInit(string title, string msg, PopManager.PopCallBack okCallBack)
        {
            Debuger.Log("[UITipWithTitle OnInit]");
            this._okCallBack = okCallBack;
            // The same title is written into two text objects, txt and txt_1, under titlePanel.
            SetTextValue("titlePanel/txt",title);
            SetTextValue("titlePanel/txt_1",title);
            SetTextValue("Image_bg2/txt", msg);
        }
      
        /// <summary>
        /// OK按钮
        /// </summary>
        /// <param name="eventData"></param>
        private void OnBtnOk(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Closes first and then runs the callback, so the callback runs with the notice
            // already closed.
            CloseSelf();
            if (_okCallBack != null)
            {
                _okCallBack.Invoke(string.Empty);
            }
        }

    }
}
