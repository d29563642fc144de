/*
 * Shows a short defend end panel that plays a fail sound and closes itself from a timer set to 2.
 * When destroyed, it calls the callback passed to OnInit.
 */
using cs;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace Tornevex
{
    public class UIDefendEnd : UIPanel
    {
        [CSharpCallLua]
        public delegate void CallBack();

        private CallBack _closeCallBack;
        private Timer _timer;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/FightTip/";
            prefab_name = "UIDefenseEnd";
        }

        protected override void BindListeners()
        {
           
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIDefendEnd] OnStart");
        }

        public virtual void OnInit(CallBack closeCallBack)
        {
            _closeCallBack = closeCallBack;
            SoundManager.Instance.PlayOneShot("sound_pvp_fail");
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 2, (times) =>
            {
                OnClose();
            }, false);
        }

        public void OnClose()
        {
            Debuger.Log("[UIDefendEnd] OnClose");
            CloseSelfOnly();
        }

        /// <summary>
        /// Runs the stored callback only if OnInit supplied a non-null one.
        /// </summary>
        public override void OnDestory()
        {
            if (_closeCallBack != null)
            {
                _closeCallBack();
            }
        }
    }

}
