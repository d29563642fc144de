/*
 * Runs a step-by-step guide overlay. OnInit stores the guide and its completion callback, resets
 * the step index and starts the first step. Each step shows a talk panel chosen by its talk
 * position; when it names a point target, the panel polls the scene for that object and keeps
 * moving a hand marker onto it. Panel or hand clicks end the current step through StepEnd, which
 * saves at the key step and the last step, then starts the next step or closes and calls back. The
 * guide's curStepIndex is the cursor that StepEnd and both click handlers share.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIGuide : UIPanel
    {
        /// <summary>
        /// Talk panels keyed by position: 1 top, 2 down, 3 left, 4 right. Entries may be null, and
        /// every loop over them skips nulls.
        /// </summary>
        private Dictionary<int, GameObject> _talkingPanels;

        /// <summary>
        /// Repeating timer that re-aligns the hand with the current target; StepEnd stops and
        /// clears it so it does not carry into the next step.
        /// </summary>
        private Timer _pointPositionTimer;

        /// <summary>
        /// Hand clicks counted within the current step; InitStepUI resets it to zero.
        /// </summary>
        private int _clickTimes;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Guide/";
            prefab_name = "UIGuide";
        }

        protected override void BindListeners()
        {
            BindListener("panelHand/panelTouch", OnHandClick);
            BindListener(gameObject, OnTalkClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuide] OnStart");

            // InitStepUI iterates this dictionary, so OnStart must have run before OnInit starts a
            // step.
            _talkingPanels = new Dictionary<int, GameObject>();
            _talkingPanels[1] = FindObject("top");
            _talkingPanels[2] = FindObject("down");
            _talkingPanels[3] = FindObject("left");
            _talkingPanels[4] = FindObject("right");

            // Each existing talk panel gets the role model that ShowModel sets up.
            foreach (var pan in _talkingPanels.Values)
            {
                if (pan != null)
                {
                    ShowModel(pan);
                }
            }
        }

        /// <summary>
        /// Guide being played; its curStepIndex points into steps.
        /// </summary>
        private Guide_info _guide;
        /// <summary>
        /// Called by GuideEnd with the guide; may be null.
        /// </summary>
        private CallBack _guideCallBack;

        /// <summary>
        /// The XLua attribute lets a Lua function be passed where this delegate is expected.
        /// </summary>
        [XLua.CSharpCallLua]
        public delegate void CallBack(Guide_info guide);
        /// <summary>
        /// With an empty step list no step starts, and the panel stays open without calling back.
        /// </summary>
        public virtual void OnInit(Guide_info guide, CallBack guideCallBack)
        {
            Debuger.Log("[UIGuide OnInit]");

            _guide = guide;
            _guideCallBack = guideCallBack;

            // Always starts at the first step, whatever index the guide held before.
            _guide.curStepIndex = 0;

            if (_guide.steps.Count > 0)
            {
                GuideStep_info step = _guide.steps[_guide.curStepIndex];

                StepStart(step);
            }
        }

        private void StepStart(GuideStep_info step)
        {
            Debuger.LogFormat("[Guide]<guide_id={0}><step_id={1}>步骤开始", _guide.id, step.id);

            // Runs first because it hides panels and may end a step that has neither talk nor
            // point; when it does, both checks below see empty strings and do nothing. Talk and
            // point setup are independent, so one step can use both.
            InitStepUI(step);

            if (step.talkContent != string.Empty)
            {
                StepSetTalk(step);
            }
            
            if (step.pointTarget != string.Empty)
            {
                StepSetPoint(step);
            }
        }

        private void StepEnd(GuideStep_info step)
        {
            Debuger.LogFormat("[Guide]<guide_id={0}><step_id={1}>步骤结束", _guide.id, step.id);

            if (_pointPositionTimer != null)
            {
                _pointPositionTimer.Stop();
                _pointPositionTimer = null;
            }

            // If the key step is also the last one, GuideSave runs twice.
            if (step.id == _guide.keyStep)
            {
                GuideSave();
            }

            // Example: with 3 steps, ending at index 2 saves and ends the guide; ending at index 1
            // moves to index 2. The last step is saved even when no key step matches.
            if (_guide.curStepIndex >= _guide.steps.Count - 1)
            {
                GuideSave();
                GuideEnd();
            }
            else
            {
                _guide.curStepIndex++;
                StepStart(_guide.steps[_guide.curStepIndex]);
            }
        }

        /// <summary>
        /// Polls at a 0.1 interval because the target may not exist yet. On success it stores the
        /// object on the step and passes it to findCallBack. Once the tick count reaches 100 it
        /// logs a warning and ends the whole guide without saving.
        /// </summary>
        private void StepFindPointTarget(GuideStep_info step, Action<GameObject> findCallBack)
        {
            // Declared before assignment so the delegate can stop the timer that runs it.
            Timer clickTimer = null;
            clickTimer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.1,
                delegate (int times)
                {
                    GameObject target = FindPointTarget(step.pointTarget);
                    if (target != null)
                    {
                        clickTimer.Stop();
                        step.target = target;
                        findCallBack(target);
                    }
                    if (times >= 100)
                    {
                        clickTimer.Stop();
                        Debuger.LogWarning(string.Format("[Guide]<guide_id={0}><step_id={1}>找不到点击对象:{2}", _guide.id, step.id, step.pointTarget));
                        GuideEnd();
                    }
                }, true);
        }

        private GameObject FindPointTarget(string uri)
        {
            // GameObject.Find accepts a name or a hierarchy path such as "/UIRoot/panelTouch" and
            // returns only active objects.
            return GameObject.Find(uri);
        }
        
        private void InitStepUI(GuideStep_info step)
        {
            // Shows only the panel at the step's talk position, and only when the step has talk
            // text.
            _clickTimes = 0;

            foreach (int guideTalkPosition in _talkingPanels.Keys)
            {
                GameObject talkingPanel = _talkingPanels[guideTalkPosition];
                if (talkingPanel != null)
                {
                    if (guideTalkPosition == step.talkPosition && step.talkContent != string.Empty)
                    {
                        talkingPanel.SetActive(true);
                    }
                    else
                    {
                        talkingPanel.SetActive(false);
                    }
                }
            }

            // The hand stays hidden until StepSetHandPosition finds it aligned with the target.
            FindObject("panelHand").SetActive(false);

            // The first three branches leave the step waiting for a click; a step with neither
            // talk text nor point target has nothing to wait for, so it ends at once.
            if (step.pointTarget != string.Empty && step.talkContent != string.Empty)
            {
                return;
            }
            else if (step.pointTarget != string.Empty && step.talkContent == string.Empty)
            {
                return;
            }
            else if (step.pointTarget == string.Empty && step.talkContent != string.Empty)
            {
                return;
            }
            else
            {
                StepEnd(step);
            }
        }

        private void ShowModel(GameObject takingPanel)
        {
            // The model is built from the fashion entry fetched with id 20 and the weapon model
            // from FashionData, with no horse or particle model.
            Fashion_info playerFashion = Fashion_info.Get(20);

            ModelRole role = FindComponent<ModelRole>(takingPanel, "Panel/RawImage");

            string sModelM3d = playerFashion.m3d;
            string sModelHorseM3d = string.Empty;
            string sWeaponM3d = Singleton<FashionData>.Instance.GetFashionWeaponM3d();
            string sModelParticleM3d = string.Empty;

            role.SetAnimations(new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_DL_IDLE }
            , new MODEL_ANIMATION[] { MODEL_ANIMATION.UI_HORSE_D_IDLE });

            role.SetUp(ROLE.ROLE_10, (int) GENDER.GENDER_1, sModelM3d, sModelHorseM3d, sWeaponM3d, sModelParticleM3d);
        }

        public void StepSetTalk(GuideStep_info step)
        {
            int talkPosition = step.talkPosition;
            // The text comes from the key prefix plus the step id, so step 7 reads
            // "guide_step_info_talkContent_7"; talkContent only decides whether talk is shown.
            string content = Singleton<LangData>.Instance.Get("guide_step_info_talkContent_" + step.id);

            // Falls back to the "down" panel when the talk position has no panel.
            var takingPanel = _talkingPanels[2];
            if (_talkingPanels.ContainsKey(talkPosition) && _talkingPanels[talkPosition] != null)
            {
                takingPanel = _talkingPanels[talkPosition];
            }

            takingPanel.SetActive(true);

            SetTextValue(takingPanel, "Text", content);
        }

        public void StepSetPoint(GuideStep_info step)
        {
            StepFindPointTarget(step, StepSetHand);
        }

        private void StepSetHand(GameObject target)
        {

            // Walks from the target up to the root. The target or any ancestor whose parent has a
            // GridLayoutGroup is moved to sibling index 0, so the grid lays it out first.
            for (Transform trans = target.transform; trans != null; trans = trans.transform.parent)
            {
                if (trans.parent != null && trans.parent.GetComponent<GridLayoutGroup>() != null)
                {
                    trans.SetSiblingIndex(0);
                }
            }

            GameObject touchPanel = FindObject("panelHand/panelTouch");

            // The hand is re-aligned on a repeating 0.2 timer, so it follows the target if the
            // layout moves it.
            _pointPositionTimer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.2,
                delegate (int times)
                {
                    StepSetHandPosition(target);
                }, true).Triggle();
        }

        public void StepSetHandPosition(GameObject target)
        {
            GameObject panelHand = FindObject("panelHand");

            // Each tick the hand is shifted by CalcMidDis's offset and is shown only when both
            // components lie strictly within (-1, 1). For example, (0.5, -0.2) shows the hand,
            // while (30, -4) moves it by 30 and -4 and checks again on the next tick.
            Vector2 dis = GameUtils.CalcMidDis(panelHand.GetComponent<RectTransform>()
            , target.GetComponent<RectTransform>());

            if (dis.x > -1f && dis.x < 1f && dis.y > -1f && dis.y < 1f)
            {
                FindObject("panelHand").SetActive(true);
            }
            else
            {
                RectTransform handPoint = panelHand.GetComponent<RectTransform>();
                handPoint.position += new Vector3(dis.x, dis.y, 0);
            }
        }

        private void GuideEnd()
        {
            // Closes first, then passes the guide to the callback if one was given.
            Close();
            if (_guideCallBack != null)
            {
                _guideCallBack(_guide);
            }
        }

        public void GuideSave()
        {
            Singleton<GuideData>.Instance.SetGuideDone(_guide);
        }

        private void AddClick(GameObject target, UnityEngine.Events.UnityAction call)
        {
            Button button = target.GetComponent<Button>();
            if (button == null)
            {
                // A Button is added when missing, and the target is made a raycast target so it
                // can receive the click.
                button = target.AddComponent<Button>();
            }
            GameUtils.AddRaycastTarget(target);
            button.onClick.AddListener(call);
        }

        private void RemoveClick(GameObject target, UnityEngine.Events.UnityAction call)
        {
            // Does nothing for a null target or one without a Button.
            if (target != null && target.GetComponent<Button>() != null)
            {
                target.GetComponent<Button>().onClick.RemoveListener(call);
            }
        }

        private void OnTalkClick()
        {
            GuideStep_info step = _guide.steps[_guide.curStepIndex];
            // Panel clicks end a talk-only step. Of the steps with a point target, only
            // "/UIRoot/RawImage/panelTouch" also ends here; the others wait for the hand.
            if (step.pointTarget == string.Empty)
            {
                StepEnd(step);
            }

            if (step.pointTarget == "/UIRoot/RawImage/panelTouch")
            {
                StepEnd(step);
            }
        }

        private void OnHandClick()
        {
            GuideStep_info step = _guide.steps[_guide.curStepIndex];

            // Forwards the click to the real target: its Button when interactable, then every
            // EventTrigger entry, invoked with null event data.
            if (step.target != null)
            {
                Button btn = step.target.GetComponent<Button>();
                if (btn != null && btn.interactable == true)
                {
                    btn.onClick.Invoke();
                }
                UnityEngine.EventSystems.EventTrigger trigger = step.target.GetComponent<UnityEngine.EventSystems.EventTrigger>();
                if (trigger != null && trigger.triggers != null && trigger.triggers.Count > 0)
                {
                    foreach (var entry in trigger.triggers)
                    {
                        entry.callback.Invoke(null);
                    }
                }
            }

            // This target needs repeated taps. The old value of _clickTimes is compared, so counts
            // 0 through 10 return and the 12th click ends the step.
            if (step.pointTarget == "/UIRoot/panelTouch")
            {
                if (_clickTimes++ <= 10)
                {
                    return;
                }
            }

            StepEnd(step);
        }

        private void Close()
        {
            CloseSelfOnly();
        }
    }
}
