/*
 * Runs the offline auto-fight screen by simulating level progress on the client from server time.
 * OnInit takes the run length and final level from AutofightModel and derives end timestamps for
 * the whole run and for the current level. A one-second timer set in OnStart advances the level as
 * each level timestamp passes and updates the remaining time and the progress slider. When the run
 * ends, the timer sets the final level and notifies the server. Stopping after confirmation, a
 * successful skip reply and the run end all leave through OnClose, which restores the boss panel
 * and calls FightManager.AutoFightEnd.
 */
using cs;
using UnityEngine;
using UnityEngine.UI;

//离线挂机进行中
namespace Tornevex
{
    public class UIAutoing : UIPanel
    {
        PVEFight _pveFight;
        GameObject _infoUI;
        GameObject _skillUI;

        /// <summary>
        /// Timestamps use the same units as TimeUtils.serverTime: the end of the current level, the
        /// end of the whole run, and the level to set when the run ends.
        /// </summary>
        int _levelEndTimeStamp;
        int _endTimeStamp;
        int _endLevel;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Auto/";
            prefab_name = "UIAutoIng";
        }

        protected override void BindListeners()
        {
            BindListener("Image2/btnOut", OnBtnStop);
            BindListener("Image2/btnComplete", OnBtnComplete);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAutoing] OnStart");
            TimeUtils.Instance.SetTimer(gameObject, 1, OnTimer);
        }

        public virtual void OnInit(PVEFight pveFight, GameObject mainUI, GameObject skillUI)
        {
            Debuger.Log("[UIAutoing OnInit]");
            _pveFight = pveFight;
            _infoUI = FindObject(mainUI, "Panel_boss");
            _skillUI = skillUI;

            int endLevel;
            int reward_time;
            AutofightModel.Instance.GetMaxLevelAndTime(out endLevel, out reward_time);
            _endTimeStamp = TimeUtils.Instance.serverTime + reward_time;
            _endLevel = endLevel;
            // The current level ends after its own duration from GetCurLevelTime.
            _levelEndTimeStamp = TimeUtils.Instance.serverTime + GetCurLevelTime();

            // Hidden during the run; OnClose shows it again.
            FindObject(_infoUI, "Image_monster").SetActive(false);
            SetTextValue("Image2/txtGrade", LevelData.Instance.GetCurLevel());
            SetTextValue("Image2/txtGrade1", "/" + RebornData.Instance.GetAutoFightMaxLevel());
            SetTextValue("Image2/txtTime", GameUtils.Sec2HMS(reward_time));
            ShowCurLevel();
        }
        void ShowCurLevel()
        {
            SetTextValue("Image2/txtGrade", LevelData.Instance.GetCurLevel());
            SetTextValue(_infoUI, "Image_grade/Text_grade_bg", LevelData.Instance.GetCurLevel().ToString());
            SetTextValue(_infoUI, "Image_grade/Text_grade", LevelData.Instance.GetCurLevel().ToString());
        }

        //退出按钮
        private void OnBtnStop()
        {
            // The cancel is only sent from the dialog callback, after the player confirms.
            string text = string.Format(LangData.Instance.Get("client_lang_info_name_AutoFight_End"));
            PopManager.Instance.ShowTip(string.Empty, text, (string result) =>
            {
                AutofightModel.Instance.SendAutoFightCancel();
                OnClose();
            }, null);
        }

        //钻石跳过
        void OnBtnComplete()
        {
            // The outcome arrives in on_S2C_AutoFightJump.
            AutofightModel.Instance.BuyAutoFightEnd();
        }

        void SetProgress(float progress)
        {
            FindComponent<Slider>("Slider").value = progress;
        }

        public void OnTimer(int times)
        {
            int time = TimeUtils.Instance.serverTime;
            if (time < _endTimeStamp)
            {
                SetTextValue("Image2/txtTime", GameUtils.Sec2HMS(_endTimeStamp - time));

                // Catches up several levels if time jumped. For example, with 10 per level, an end
                // of 100 and a time of 125, the end moves to 110, 120 and 130, and the level rises
                // by three.
                while (_levelEndTimeStamp <= time)
                {
                    _levelEndTimeStamp += GetCurLevelTime();
                    LevelData.Instance.SetCurLevel(LevelData.Instance.GetCurLevel() + 1);
                }
                // With a level time of 10, an end of 130 and a time of 125, progress is 1 - 5/10 =
                // 0.5.
                SetProgress(1.0f - (float)(_levelEndTimeStamp - time) / (float)GetCurLevelTime());
            }
            else
            {
                // The simulated level is replaced by the final level reported by the model.
                LevelData.Instance.SetCurLevel(_endLevel);
                AutofightModel.Instance.SendAutoFightEnd();
                OnClose();
            }
            // Also runs after OnClose in the end branch, so the level texts show the final level.
            ShowCurLevel();
        }

        public int GetCurLevelTime()
        {
            // Normal levels take their duration from GetLevelEnemyNumMax(1); boss levels use the
            // AUTOFIGHT_BOSS_TIME constant.
            int monPerTime = LevelData.Instance.GetLevelEnemyNumMax(1);
            int bossPerTime = GameConst_info.GetIntValue("AUTOFIGHT_BOSS_TIME");
            bool isBoss = LevelData.Instance.IsLevelBoss();
            int time = isBoss ? bossPerTime : monPerTime;
            return time;
        }

        private void OnClose()
        {
            FindObject(_infoUI, "Image_monster").SetActive(true);

            CloseSelfOnly();
            FightManager.Instance.AutoFightEnd();
        }

        public void on_S2C_AutoFightJump(S2C_AutoFightJump data)
        {
            // Only ret 0 closes the panel; any other value leaves the timer running.
            if (data.ret == 0)
            {
                OnClose();
            }
        }
    }
}
