/*
 * Ends a defend run by showing the kill count and the offline gold time and gold those kills are
 * worth. It then closes and calls the exit or continue callback. OnInit chooses the buttons: with
 * no continue callback only a single button leading to exit is shown, otherwise continue and
 * cancel are both shown.
 */
namespace Tornevex
{
    public class UIDefendTip : UIPanel
    {
        public delegate void CallBack();
        private int _killCount;
        private UIDefendTip.CallBack _eixtCallback;
        private UIDefendTip.CallBack _continueCallback;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Defend/";
            prefab_name = "DefendTip";
        }

        protected override void BindListeners()
        {
            BindListener("panel/btnOk", OnContinue);
            BindListener("panel/btnCancel", OnExit);
            BindListener("panel/btnOk2", OnExit);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIDefendTip] OnStart");
        }

        public virtual void OnInit(UIDefendTip.CallBack eixtCallback, UIDefendTip.CallBack continueCallback, int killCount)
        {
            Debuger.Log("[UIDefendTip OnInit]");
            _eixtCallback = eixtCallback;
            _continueCallback = continueCallback;
            _killCount = killCount;
            // All three buttons start hidden, so only the set chosen below is visible.
            FindObject("panel/btnOk").SetActive(false);
            FindObject("panel/btnCancel").SetActive(false);
            FindObject("panel/btnOk2").SetActive(false);
            if (_continueCallback == null)
            {
                FindObject("panel/btnOk2").SetActive(true);
            }
            else
            {
                FindObject("panel/btnOk").SetActive(true);
                FindObject("panel/btnCancel").SetActive(true);
            }
            SetTextValue("panel/Image_monster/Text_monster", _killCount);

            //离线收益计算
            var time = Singleton<DefendData>.Instance.GetTotalGoldSec(_killCount);
            // Splits seconds into hours and minutes and drops any leftover seconds; for example
            // 7380 gives 2 hours and 3 minutes.
            int h = time / 3600;
            int m = (time - h * 3600) / 60;
            SetTextValue("panel/txt", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_OfflineGoldTime"), h, m));

            var gold = Singleton<DefendData>.Instance.GetTotalGold(killCount);
            SetTextValue("panel/Image_money/Text_money", gold.ToNumStr());


            Debuger.Log("结算杀怪数量" + _killCount);
            Debuger.Log("结算离线金币秒:" + time);
            Debuger.Log("结算离线金币数量:" + gold.ToEString(6));
        }

        private void OnExit()
        {
            // The panel closes before the callback runs; a missing exit callback just closes it.
            CloseSelfOnly();
            if (_eixtCallback != null)
            {
                _eixtCallback();
            }
        }

        private void OnContinue()
        {
            // Same order as OnExit; this button is only shown when a continue callback was given.
            CloseSelfOnly();
            if (_continueCallback != null)
            {
                _continueCallback();
            }
        }
    }
}
