/*
 * A fight countdown tip that plays a start sound and a first tick sound on init and shows one of
 * two description texts chosen by type. It then ticks on a repeating 0.9-second timer until it
 * closes itself. OnDestory runs the stored close callback unless auto-fight is on or
 * CloseWithutCallBack cleared it first. Each sound is skipped while the PvE fight is silent.
 */
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class UIFightTipCountDown : UIPanel
    {
        [CSharpCallLua]
        public delegate void CallBack();

        private CallBack _closeCallBack;
        private Timer _timer;

        public UIFightTipCountDown()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/FightTip/";
            prefab_name = "UIFightTipCountDown";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIFightTipCountDown] OnStart");
        }

        public virtual void OnInit(int type, CallBack closeCallBack)
        {
            _closeCallBack = closeCallBack;
            if (!Singleton<FightManager>.Instance.GetPveFightSlient())
            {
                SoundManager.Instance.PlayOneShot("sound_boss_start");
            }
            // A type of 1 shows Text_Desc and a type of 2 shows Text_Desc_Defend; any other value
            // hides both.
            FindObject("Text_Desc").SetActive(type == 1);
            FindObject("Text_Desc_Defend").SetActive(type == 2);
			if (!Singleton<FightManager>.Instance.GetPveFightSlient())
			{
                SoundManager.Instance.PlayOneShot("ui_boss_countdown");
            }
            // count is a float compared with the double 2.8: after two ticks it holds about
            // 2.79999995, just under 2.8, so the stop and close happen on the third tick, when
            // count is about 3.7.
            var count = 1f;
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.9f, (int times) =>
            {                
                if (!Singleton<FightManager>.Instance.GetPveFightSlient())
                {
                    SoundManager.Instance.PlayOneShot("ui_boss_countdown");
                }
                count += 0.9f;
                if (count >= 2.8)
                {
                    _timer.Stop();
                    OnClose();
                }
            }, true);
        }

        public void OnClose()
        {
            Debuger.Log("[UIFightTipCountDown] OnClose");
            CloseSelfOnly();
        }

        public void CloseWithutCallBack()
        {
            // Nulling the callback before closing keeps OnDestory from invoking it, and stopping
            // the timer first keeps a later tick from calling OnClose again.
            _closeCallBack = null;
            Singleton<TimeUtils>.Instance.StopTimer(_timer);
            OnClose();
        }

        public override void OnDestory()
        {
            // The callback is skipped whenever auto-fight is on, even when it was never cleared.
            if (!Singleton<FightManager>.Instance.isAutoFight && _closeCallBack != null)
            {
                _closeCallBack();
            }
        }
    }
}
