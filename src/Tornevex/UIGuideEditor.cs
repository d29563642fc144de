/*
 * Debug panel for recording guides. The record button toggles an added GuideEditor between
 * recording and paused, stop writes the recorded steps out and clears them, and play starts the
 * guide whose id is typed in the input field. _state drives the record button's play and pause
 * labels and a blinking status text.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Tornevex
{
    public class UIGuideEditor : UIPanel
    {
        /// <summary>
        /// Record switches 0 or 2 to 1 and 1 to 2; only Stop returns it to 0.
        /// </summary>
        private int _state;// 0 noRecord ; 1 isRecording ; 2 recoredEnd

        private GuideEditor _guideEditor;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Guide/";
            prefab_name = "GuideEditor";
        }

        protected override void BindListeners()
        {
            BindListener("bg/btnRecord", OnBtnRecord);
            BindListener("bg/btnStop", OnBtnStop);

            BindListener("bg2/btnPlay", OnBtnPlay);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuideEditor] OnStart");
            ShowHide();

            // Added here, so OnBtnRecord and OnBtnStop need OnStart to have run.
            _guideEditor = gameObject.AddComponent<GuideEditor>();
            _guideEditor.isRecording = false;
        }

        public virtual void OnInit()
        {
            GameObject state = FindObject("bg/txtState");
            // The status text's alpha is (times % 10) / 10, so tick 13 gives 0.3 and it fades in
            // over each ten ticks. It is hidden in state 0; in state 2 the timer returns early and
            // leaves the last color as it is.
            Singleton<TimeUtils>.Instance.SetTimer(state, 0.1,
                delegate (int times)
                {
                    if (_state == 2)
                    {
                        return;
                    }
                    float a = times % 10 / 10.0f;
                    state.GetComponent<Text>().color = new Color(0, 1, 0, a);

                    FindObject("bg/txtState").SetActive(!(_state == 0));
                }, true
            );
        }

        private void OnBtnRecord()
        {
            if (_state == 1)
            {
                _state = 2;
                _guideEditor.isRecording = false;
            }
            else
            {
                _state = 1;
                _guideEditor.isRecording = true;
            }
            ChangeUIState();
        }

        private void OnBtnStop()
        {
            _state = 0;
            ChangeUIState();

            // OutPut runs before ClearSteps so the steps are written before they are dropped.
            _guideEditor.OutPut();
            _guideEditor.ClearSteps();

            _guideEditor.isRecording = false;
        }

        private void OnBtnPlay()
        {
            // int.Parse throws on empty or non-numeric text.
            int guideId = int.Parse(FindComponent<InputField>("bg2/InputField").text);
            Singleton<GuideData>.Instance.DebugGuide(guideId);
        }

        private void ChangeUIState()
        {
            FindObject("bg/btnRecord/txtPlay").SetActive(!(_state == 1));
            FindObject("bg/btnRecord/txtPause").SetActive(_state == 1);
        }

        public void ShowHide()
        {
            // Flips only "bg"; "bg2" and its play controls are not touched. OnStart calls this, so
            // "bg" starts in the opposite of its prefab state.
            GameObject bg = FindObject("bg");
            FindObject("bg").SetActive(!bg.activeSelf);
        }
    }
}
