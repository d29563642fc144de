/*
 * Shows the UI/Horse/AdvanceProcess prefab as a panel that closes itself when a timer fires.
 * OnInit stores a callback and starts a timer with value 3 and flag false, whose handler calls
 * Close; Close runs the callback, if one was given, and then closes only this panel.
 */
using UnityEngine;
using cs;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class AdvancProcess : UIPanel
    {
        [XLua.CSharpCallLua]
        public delegate void CallBack();

        CallBack _closeCallBack;
        Timer _timer;

        public AdvancProcess()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Horse/";
            prefab_name = "AdvanceProcess";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[AdvancProcess] OnStart");
        }

        public virtual void OnInit(CallBack closeCallBack)
        {
            _closeCallBack = closeCallBack;
            _timer = Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 3, (times)=>
            {
                Close();
            }, false);
        }

        /// <summary>
        /// Can also be called directly; the stored callback always runs before CloseSelfOnly.
        /// </summary>
        public void Close()
        {
            Debuger.Log("[AdvancProcess] OnClose");
            if (_closeCallBack != null)
            {
                _closeCallBack();
            }
            CloseSelfOnly();
        }
    }
}
