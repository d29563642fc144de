/*
 * A PvP defeat tip that stores a close callback, plays the failure sound and schedules its own
 * close two seconds later through a timer. Unlike the fight tips, OnDestory invokes the callback
 * whenever one is set, with no auto-fight check, and the class offers no method to clear it before
 * closing.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class UIPVPFail : UIPanel
    {
        [CSharpCallLua]
        public delegate void CallBack();

        private CallBack _closeCallBack;
        private Timer _timer;

        public UIPVPFail()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/FightTip/";
            prefab_name = "UIPVPFail";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIPVPFail] OnStart");
        }

        public virtual void OnInit(CallBack closeCallBack)
        {
            _closeCallBack = closeCallBack;
            // This sound is played regardless of the PvE silent setting that the fight tips check.
            SoundManager.Instance.PlayOneShot("sound_pvp_fail");
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 2.0f, (int times) => OnClose(), false);
        }

        public void OnClose()
        {
            Debuger.Log("[UIPVPFail] OnClose");
            CloseSelfOnly();
        }

        public override void OnDestory()
        {
            if (_closeCallBack != null)
            {
                _closeCallBack();
            }
        }
    }
}
