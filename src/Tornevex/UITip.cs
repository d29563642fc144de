/*
 * A confirm dialog whose buttons depend on which callbacks the caller passes to OnInit. With both
 * OK and cancel callbacks it shows separate OK and Cancel buttons. With one callback or none it
 * shows only a centred OK button, which runs whichever callbacks exist. Each button plays a click
 * sound and closes the dialog before it invokes its callback with an empty string. SetText and
 * SetTimer return the dialog so calls can be chained after OnInit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    // 暂时未实现拓展，紧做点击确定处理
    // 之前其他UI 有类似的tip，但架构不同，统一不来

    public class UITip : UIPanel
    {
        /// <summary>
        /// Filled by OnInit, so the button handlers depend on OnInit having run first.
        /// </summary>
        private GameObject _btnOk = null; // 确定
        private GameObject _btnOkMid = null;
        private GameObject _btnCancel = null; // 取消
        private PopManager.PopCallBack _okCallBack = null; // 确定后回掉
        private PopManager.PopCallBack _cancelCallBack = null; // 取消后回掉
        private System.Action<object> _okAction;
        private System.Action<object> _calcelAction;

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Common/";
            this.prefab_name = "UITip";
        }
        protected override void BindListeners()
        {
            this.BindListener("panel/btnOk", OnBtnOk);
            this.BindListener("panel/btnOkMid", OnBtnMid);
            this.BindListener("panel/btnCancel", OnBtnCancel);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITip] OnStart");
        }

        /// <param name="msg">提示内容</param>
        /// <param name="okCallBack">单个确定按钮</param>
        /// <param name="cancelCallBack">单个取消按钮</param>
        public virtual void OnInit(string title, string msg, PopManager.PopCallBack okCallBack,PopManager.PopCallBack cancelCallBack)
        {
            Debuger.Log("[UITip OnInit]");
            this._okCallBack = okCallBack;
            this._cancelCallBack = cancelCallBack;

            // The buttons are looked up again on each OnInit call, which refreshes the cached
            // references.
            _btnOk = gameObject.transform.Find("panel/btnOk").gameObject;
            _btnOkMid = gameObject.transform.Find("panel/btnOkMid").gameObject;
            _btnCancel = gameObject.transform.Find("panel/btnCancel").gameObject;

            // All three buttons are hidden first, so only the one layout chosen below is visible.
            _btnOk.SetActive(false);
            _btnOkMid.SetActive(false);
            _btnCancel.SetActive(false);

            _btnOk.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Ok");
            _btnOkMid.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Ok");
            _btnCancel.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Cancel");
            
            // Chooses the layout: both callbacks give OK plus Cancel; any other combination,
            // including none, gives only the middle OK button.
            if (okCallBack != null && cancelCallBack != null)
            {
                _btnOk.SetActive(true);
                _btnCancel.SetActive(true);
            }
            else if(okCallBack != null && cancelCallBack == null)
            {
                _btnOkMid.SetActive(true);
            }
            else if (okCallBack == null && cancelCallBack != null)
            {
                _btnOkMid.SetActive(true);
                // Sets the same OK label as above, so with only a cancel callback the middle
                // button still reads OK.
                _btnOkMid.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Ok");
            }
            else
            {
                _btnOkMid.SetActive(true);
                _btnOkMid.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Ok");
            }
            // The title argument is not used; only the message text is shown.
            gameObject.transform.Find("panel/txtMsg").GetComponent<Text>().text = msg;
        }

        public UITip SetText(string msg)
        {
            gameObject.transform.Find("panel/txtMsg").GetComponent<Text>().text = msg;
            return this;
        }

        public UITip SetTimer(int interval, Timer.CallBack cb, bool isLoop = true)
        {
            // The timer is tied to this panel's game object; isLoop defaults to true, so the
            // callback repeats unless false is passed.
            TimeUtils.Instance.SetTimer(gameObject, interval, cb, isLoop);
            return this;
        }

        /// <summary>
        /// OK按钮
        /// </summary>
        /// <param name="eventData"></param>
        private void OnBtnOk(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // The dialog closes before the callback runs, so a callback that opens another dialog
            // does so after this one is gone.
            CloseSelf();
            if (_okCallBack != null)
            {
                _okCallBack.Invoke(string.Empty);
            }
        }
        
        /// <summary>
        /// OK按钮
        /// </summary>
        /// <param name="eventData"></param>
        private void OnBtnMid(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // The middle button runs the OK callback and then the cancel callback, skipping any
            // that is null; with only a cancel callback it therefore works as the cancel action.
            CloseSelf();
            if (_okCallBack != null)
            {
                _okCallBack.Invoke(string.Empty);
            }
            if(_cancelCallBack != null)
            {
                _cancelCallBack.Invoke(string.Empty);
            }
        }

        /// <summary>
        /// Cancel按钮
        /// </summary>
        /// <param name="eventData"></param>
        private void OnBtnCancel(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Cancel closes through CloseSelfOnly, while both OK buttons use CloseSelf.
            CloseSelfOnly();
            if (_cancelCallBack != null)
            {
                _cancelCallBack.Invoke(string.Empty);
            }
        }
        
    }
}
