/*
 * A level-result tip that plays a boss-cleared or level-complete sound unless the PvE fight is
 * silent. It writes the level name into its text and closes itself through a 1.5-second timer.
 * OnDestory runs the stored callback outside auto-fight, while CloseWithoutCallBack clears the
 * callback and stops the timer before closing.
 */
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class UIFightTipLevel : UIPanel
    {
        [CSharpCallLua]
        public delegate void CallBack();

        private CallBack _closeCallBack;
        private Timer _timer;

        public UIFightTipLevel()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/FightTip/";
            prefab_name = "UIFightTipLevel";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIFightTipLevel] OnStart");
        }

        public virtual void OnInit(string levelName, CallBack closeCallBack, bool isBoss)
        {
			if (!Singleton<FightManager>.Instance.GetPveFightSlient())
			{
                if (isBoss)
                {
                    SoundManager.Instance.PlayOneShot("sound_boss_success");
                }
                else
                {
                    SoundManager.Instance.PlayOneShot("sound_level_complete");
                }
            }
            _closeCallBack = closeCallBack;
            // The label sits under the PanelFightTipLevel child, and the name is passed as object
            // to SetTextValue.
            this.SetTextValue("PanelFightTipLevel/Text_Level", (object)levelName);
            // Unlike the countdown tip, this timer's tick never stops the timer itself; it only
            // calls Close.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1.5f, (int times) => Close(), false);
        }

        public void Close()
        {
            Debuger.Log("[UIFightTipLevel] OnClose");
            CloseSelfOnly();
        }

        public void CloseWithoutCallBack()
        {
            _closeCallBack = null;
            Singleton<TimeUtils>.Instance.StopTimer(_timer);
            Close();
        }

        public override void OnDestory()
        {
            if (!Singleton<FightManager>.Instance.isAutoFight && _closeCallBack != null)
            {
                _closeCallBack();
            }
        }
    }
}
