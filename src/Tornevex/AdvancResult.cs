/*
 * Shows the horse advance result panel from UI/Horse/AdvanceResult and closes it when the success
 * animation ends, passing the stored result to a callback the caller supplies. OnInit must run
 * after the panel's game object exists, because it finds the animation child and hooks that
 * animation's end to Close. Close reports the result first and then closes only this panel. Each
 * method first checks its static bridge field and, when one is set, hands the whole call to it
 * instead of running the C# body.
 */
namespace Tornevex
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using XLua;

    public class AdvancResult : UIPanel
    {
        /// <summary>
        /// Callback that Close calls with _result; it may stay null, and then Close only shuts the
        /// panel.
        /// </summary>
        private CallBack _closeCallBack;
        private int _result;
        private Timer _timer;
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_InitPrefabPath;
        private static DelegateBridge __Hotfix0_BindListeners;
        private static DelegateBridge __Hotfix0_OnStart;
        private static DelegateBridge __Hotfix0_OnInit;
        private static DelegateBridge __Hotfix0_Close;

        public AdvancResult()
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
        }

        protected override void InitPrefabPath()
        {
            DelegateBridge bridge = __Hotfix0_InitPrefabPath;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                base.prefab_path = "UI/Horse/";
                base.prefab_name = "AdvanceResult";
            }
        }

        /// <summary>
        /// 绑定界面事件消息
        /// </summary>
        protected override void BindListeners()
        {
            DelegateBridge bridge = __Hotfix0_BindListeners;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
        }

        protected override void OnStart()
        {
            DelegateBridge bridge = __Hotfix0_OnStart;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                Debuger.Log("[AdvancResult] OnStart");
            }
        }

        /// <summary>
        /// Stores the result and callback, then sets the end of the panelSuccess/AdvancelSuccess
        /// animation to call Close, so the panel shuts itself once that animation finishes; if that
        /// child path is missing, Find returns null and the chained gameObject access throws.
        /// </summary>
        public virtual void OnInit(int isSuccess, CallBack closeCallBack)
        {
            DelegateBridge bridge = __Hotfix0_OnInit;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp200(this, isSuccess, closeCallBack);
            }
            else
            {
                this._closeCallBack = closeCallBack;
                this._result = isSuccess;
                AnimationComp component = base.gameObject.transform.Find("panelSuccess/AdvancelSuccess").gameObject.GetComponent<AnimationComp>();
                component.EndCallBack = new Action(this.Close);
            }
        }

        public void Close()
        {
            DelegateBridge bridge = __Hotfix0_Close;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                Debuger.Log("[AdvancResult] OnClose");
                if (this._closeCallBack != null)
                {
                    // The value given to OnInit comes back unchanged, e.g. OnInit(1, cb) ends in
                    // cb(1) here.
                    this._closeCallBack(this._result);
                }
                base.CloseSelfOnly();
            }
        }

        /// <summary>
        /// Marked for XLua so that a Lua function can be supplied as the close callback.
        /// </summary>
        [CSharpCallLua]
        public delegate void CallBack(int result);
    }
}
