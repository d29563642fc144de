/*
 * A PvP victory tip that mirrors the defeat tip: it keeps a close callback, plays the success
 * sound and closes itself after a two-second timer. OnDestory calls the callback whenever it is
 * non-null, regardless of auto-fight, and nothing in the class clears it early.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class UIPVPVictory : UIPanel
    {
        [CSharpCallLua]
        public delegate void CallBack();

        private CallBack _closeCallBack;
        private Timer _timer;

        public UIPVPVictory()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/FightTip/";
            prefab_name = "UIPVPVictory";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIPVPVictory] OnStart");
        }

        public virtual void OnInit(CallBack closeCallBack)
        {
            _closeCallBack = closeCallBack;
            SoundManager.Instance.PlayOneShot("sound_pvp_success");
            // The tick ignores its count argument and simply closes the panel.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 2.0f, (int times) => OnClose(), false);
        }

        public void OnClose()
        {
            Debuger.Log("[UIPVPVictory] OnClose");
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
