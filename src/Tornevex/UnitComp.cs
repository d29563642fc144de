using System;
using UnityEngine;
using UnityEngine.UI;


using Newtonsoft.Json;

namespace Tornevex
{
    /// <summary>
    /// Drives one skill button's display through five states (forbidden, locked, casting, cooling
    /// down, ready), picked by JudgeState in that priority order. Main skills read their timings
    /// from SkillData and all others from DefendData, so _isMainSkill decides which data source
    /// every timing query and Cast use.
    /// </summary>
    public class SkillUnitComp : MonoBehaviour
    {
        /// <summary>
        /// Zero means SetID was never called; Start then removes this component, so SetID must run
        /// before the first frame.
        /// </summary>
        private int _skillId;
        /// <summary>
        /// Set only by SetID, when the id is found in SkillData.skillList; it is never reset to
        /// false.
        /// </summary>
        private bool _isMainSkill;
        /// <summary>
        /// Derived in SetLock from SkillData.isUnlock; only main skills can end up locked.
        /// </summary>
        private bool _isLock;
        private bool _isForbidden;
        /// <summary>
        /// Only consulted for non-main skills: it gates OnClick and keeps the mask full in the
        /// ready state.
        /// </summary>
        private bool _isCastable;

        /// <summary>
        /// Each callback receives the skill id and is skipped when null.
        /// </summary>
        public Action<int> onCastBegin;
        public Action<int> onEffectBegin;
        public Action<int> onCastEnd;
        public Action<int> onCDEnd;
        public Action<int> onClickDuringCD;

        private GameObject castEffect;
        private Image imgForbidden;
        private Image imgLock;
        private Image imgMask;
        private Image imgCast;
        private Image imgCD;
        private Text txtTime;
        private Text txtState;

        /// <summary>
        /// Non-null only while a countdown tween runs; OnClick and SetCastable treat them as "busy"
        /// flags, and each completion handler clears its own reference.
        /// </summary>
        private LTDescr _tweenCast;
        private LTDescr _tweenCD;

        void Awake()
        {
            castEffect = UIPanel.FindObject(gameObject, "e_effect");
            imgLock = UIPanel.FindComponent<Image>(gameObject, "Image_lock");
            imgMask = UIPanel.FindComponent<Image>(gameObject, "Image_mask");
            imgCD = UIPanel.FindComponent<Image>(gameObject, "Image_cd2");
            imgCast = UIPanel.FindComponent<Image>(gameObject, "Image_cd1");
            imgForbidden = UIPanel.FindComponent<Image>(gameObject, "ImgProhibit");
            txtTime = UIPanel.FindComponent<Text>(gameObject, "Text_time");
            txtState = UIPanel.FindComponent<Text>(gameObject, "Text_state");
            // Listeners already on an existing LongPress are cleared, so a click or long press
            // runs only these handlers.
            var longpress = gameObject.GetComponent<LongPress>();
            if (longpress == null)
                longpress = gameObject.AddComponent<LongPress>();
            longpress.onClick.RemoveAllListeners();
            longpress.onClick.AddListener(() => { OnClick(); });
            longpress.onLongPress.RemoveAllListeners();
            longpress.onLongPress.AddListener(() => { OnLongPress(); });
            longpress.onLongPressCancel.AddListener(() => { OnLongPressCancel(); });
        }

        void Start()
        {
            // Start runs after SetID when the caller sets the id right after instantiation; an id
            // still at zero here means no data lookup can work.
            if (_skillId == 0)
            {
                Debuger.LogError("skill id cannt be null!");
                // This is UnityEngine.Object.Destroy on the component, not the parameterless
                // Destroy method of this class, so the event listener cleanup in that method does
                // not run.
                Destroy(gameObject.GetComponent<SkillUnitComp>());
                return;
            }
            // Reads live remaining times, so a button created mid-cast or mid-cooldown resumes the
            // right countdown.
            JudgeState(false, false);
        }

        public void SetID(int id)
        {
            _skillId = id;

            if (SkillData.skillList.Contains(_skillId))
            {
                _isMainSkill = true;
                // Re-evaluates the lock each time EVT_PARTNER_LEVEL fires; the public Destroy
                // method removes this listener again.
                Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.rootGameObject, EM_Event.EVT_PARTNER_LEVEL, SetLock);
            }
        }

        //设置是否禁用
        public void SetForbidden(bool isForbidden)
        {
            _isForbidden = isForbidden;
            // Forbidden outranks every other state in JudgeState, so this call alone switches the
            // display.
            JudgeState(false, false);
        }

        public void SetCastable(bool isCastable)
        {
            _isCastable = isCastable;
            // While a tween runs, it owns the mask fill, so only the idle display is updated here.
            if ((_tweenCast == null) && (_tweenCD == null))
            {
                imgMask.gameObject.SetActive(!isCastable);
                imgMask.fillAmount = isCastable ? 0 : 1;
            }
        }

        /// <summary>
        /// The parameter is ignored; it exists so the method can serve as the event handler.
        /// Non-main skills always count as unlocked.
        /// </summary>
        public void SetLock(object param = null)
        {
            bool isUnlock = true;
            if (_isMainSkill)
            {
                isUnlock = Singleton<SkillData>.Instance.isUnlock(_skillId);
            }
            imgLock.gameObject.SetActive(!isUnlock);
            imgMask.gameObject.SetActive(!isUnlock);
            imgMask.fillAmount = isUnlock ? 0 : 1;

            _isLock = !isUnlock;
            JudgeState(false, false);
        }

        public void OnClick()
        {
            // Forbidden buttons give no feedback at all, not even the click sound.
            if (_isForbidden)
            {
                return;
            }
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Clicks during casting are swallowed; clicks during cooldown go to onClickDuringCD
            // instead of casting.
            if (_tweenCast != null)
            {
                return;
            }
            if (_tweenCD != null)
            {
                if (onClickDuringCD != null)
                {
                    onClickDuringCD(_skillId);
                }
                return;
            }

            // For example, an unlocked non-main skill with _isCastable false falls through both
            // branches and does nothing.
            if ((!_isLock && (_isMainSkill || _isCastable)))
            {
                Cast();
            }
            else if (_isLock && _isMainSkill && (!Singleton<SkillData>.Instance.isUnlock(_skillId)))
            {
                // The unlock level is rechecked live, so a stale _isLock alone does not trigger
                // the tip.
                int needLv = Skill_info.Get(_skillId).level_unlock;
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Skill_UnLock_Level", needLv));
            }
        }

        public void OnLongPress()
        {
            GameObject skillTip = null;
            // Ids below 10 use the tip under UIRoot, with duration and cooldown filled into the
            // description's format slots. Other ids use the UIDefendFight tip, with plain text.
            if (_skillId < 10)
            {
                skillTip = GameObject.Find("UIRoot/u_bottom_bg/SkillTip" + _skillId);
                Skill_info skillData = Skill_info.Get(_skillId);
                int duration = Singleton<SkillData>.Instance.GetUseTime(_skillId, skillData.duration);
                int cdTime = Singleton<SkillData>.Instance.GetColdTime(_skillId, skillData.cd_time);
                UIPanel.SetTextValue(skillTip, "textName", Singleton<LangData>.Instance.Get("skill_info_name_" + _skillId));
                UIPanel.SetTextValue(skillTip, "textDesc", string.Format(Singleton<LangData>.Instance.Get("skill_info_desc_detail_" + _skillId), duration, cdTime));
            }
            else
            {
                skillTip = GameObject.Find("UIDefendFight/u_bottom_bg/SkillTip" + _skillId);
                UIPanel.SetTextValue(skillTip, "textName", Singleton<LangData>.Instance.Get("skill_info_name_" + _skillId));
                UIPanel.SetTextValue(skillTip, "textDesc", Singleton<LangData>.Instance.Get("skill_info_desc_detail_" + _skillId));
            }

            skillTip.SetActive(true);
        }

        public void OnLongPressCancel()
        {
            // The tip is found by the same path rule as in OnLongPress, so the same object is
            // hidden.
            GameObject skillTip = null;
            if (_skillId < 10)
            {
                skillTip = GameObject.Find("UIRoot/u_bottom_bg/SkillTip" + _skillId);
            }
            else
            {
                skillTip = GameObject.Find("UIDefendFight/u_bottom_bg/SkillTip" + _skillId);
            }

            skillTip.SetActive(false);
        }

        /// <summary>
        /// Returning to the app recomputes remaining times from data, which restarts the countdowns
        /// to match time that passed while unfocused.
        /// </summary>
        void OnApplicationFocus()
        {
            JudgeState(false, false);
        }

        /// <summary>
        /// The flags let a caller force the remaining cast or cooldown to zero. When casting is
        /// shown, cooldown is not started here; for example, cast left 3 and cooldown left 10 shows
        /// casting, and the cast tween's completion starts the cooldown.
        /// </summary>
        public void JudgeState(bool isCastEnd, bool isCDOVer)
        {
            float cdLeft = isCDOVer ? 0 : GetCDTime();
            float cdCD = GetCDMaxTime();
            float castLeft = isCastEnd ? 0 : GetCastTime();
            float castCast = GetCastMaxTime();

            if (_isForbidden)
            {
                UIBeginForbidden();
            }
            else if (_isLock)
            {
                UIBeginLock();
            }
            else if (castLeft > 0)
            {
                UIBeginCast(castLeft);
                // Fires on every call that finds cast time remaining, including Start and focus
                // return, not only on a fresh Cast.
                CallBackEffect();
            }
            else if (cdLeft > 0)
            {
                UIBeginCD(cdLeft);
            }
            else
            {
                UIBeginNormal();
            }
        }


        private void CallBackEffect()
        {
            if (onEffectBegin != null)
            {
                onEffectBegin(_skillId);
            }
        }

        /// <summary>
        /// Cancelling by uniqueId stops only these two tweens and leaves other tweens on the same
        /// object running.
        /// </summary>
        private void CancelTweens()
        {
            if (_tweenCast != null)
            {
                LeanTween.cancel(gameObject, _tweenCast.uniqueId);
                _tweenCast = null;
            }
            if (_tweenCD != null)
            {
                LeanTween.cancel(gameObject, _tweenCD.uniqueId);
                _tweenCD = null;
            }
        }

        private void UIBeginForbidden()
        {
            CancelTweens();
            ShowForbidden(true);
            imgLock.gameObject.SetActive(false);
            ShowEffect(false);
            imgMask.gameObject.SetActive(true);
            imgMask.fillAmount = 1f;
            imgCD.gameObject.SetActive(false);
            imgCast.gameObject.SetActive(false);
            txtTime.gameObject.SetActive(false);
            txtState.gameObject.SetActive(false);
        }

        private void UIBeginLock()
        {
            CancelTweens();
            ShowForbidden(false);
            imgLock.gameObject.SetActive(true);
            ShowEffect(false);
            imgMask.gameObject.SetActive(true);
            imgMask.fillAmount = 1f;
            imgCD.gameObject.SetActive(false);
            imgCast.gameObject.SetActive(false);
            txtTime.gameObject.SetActive(false);
            txtState.gameObject.SetActive(false);
        }
        private void UIBeginCast(float leftTime)
        {
            ShowForbidden(false);
            imgLock.gameObject.SetActive(false);
            ShowEffect(false);
            imgMask.gameObject.SetActive(true);
            imgCD.gameObject.SetActive(false);
            imgCast.gameObject.SetActive(true);
            txtTime.gameObject.SetActive(true);
            txtState.gameObject.SetActive(true);
            // A running cast tween is restarted from the new leftTime for main skills. For other
            // skills it keeps running and only the visibility above is refreshed.
            if (_tweenCast != null)
            {
                if (_isMainSkill)
                {
                    LeanTween.cancel(gameObject, _tweenCast.uniqueId);
                    _tweenCast = null;
                }
                else
                {
                    return;
                }
            }

            // Both maxima are read once and captured, so the fill ratio and the follow-up cooldown
            // use values from the time the cast began.
            float castMaxTime = GetCastMaxTime();
            float cdMaxTime = GetCDMaxTime();
            txtState.gameObject.SetActive(true);
            txtTime.gameObject.SetActive(true);
            txtState.text = Singleton<LangData>.Instance.Get("client_lang_info_name_SKill_Casting");
            // The value runs from leftTime down to 0 over leftTime seconds, so val is the seconds
            // remaining. With max 5 and left 5, halfway gives val 2.5, fill 0.5 and text "3s"
            // because of Ceiling.
            _tweenCast = LeanTween.value(gameObject, (float val, float per) =>
            {
                imgCast.fillAmount = val / castMaxTime;
                imgMask.fillAmount = val / castMaxTime;
                UIPanel.SetTextValue(gameObject, "Text_time", (int)Math.Ceiling(val) + "s");
            }, leftTime, 0, leftTime).setOnComplete(() =>
            {
                _tweenCast = null;
                if (onCastEnd != null)
                {
                    onCastEnd(_skillId);
                }
                // The follow-up cooldown lasts the part of the full cooldown not covered by the
                // cast. For example, cooldown 12 and cast 4 give an 8 second cooldown tween, and a
                // cooldown of 4 or less goes straight to ready.
                float cdtime = cdMaxTime - castMaxTime;
                if (cdtime > 0)
                {
                    UIBeginCD(cdtime);
                }
                else
                {
                    UIBeginNormal();
                }
            });
        }
        private void UIBeginCD(float leftTime)
        {
            ShowForbidden(false);
            imgLock.gameObject.SetActive(false);
            ShowEffect(false);
            imgMask.gameObject.SetActive(true);
            imgCD.gameObject.SetActive(true);
            imgCast.gameObject.SetActive(false);
            txtTime.gameObject.SetActive(true);
            txtState.gameObject.SetActive(true);

            // Same restart rule as the cast tween: main skills restart, others keep the running
            // countdown.
            if (_tweenCD != null)
            {
                if (_isMainSkill)
                {
                    LeanTween.cancel(gameObject, _tweenCD.uniqueId);
                    _tweenCD = null;
                }
                else
                {
                    return;
                }
            }

            float maxTime = GetCDMaxTime();
            txtState.gameObject.SetActive(true);
            txtTime.gameObject.SetActive(true);
            txtState.text = Singleton<LangData>.Instance.Get("client_lang_info_name_SKill_Cding");
            // Counts down like the cast tween, but the text comes from GameUtils.Sec2MS applied to
            // the remaining seconds rounded up.
            _tweenCD = LeanTween.value(gameObject, (float val, float per) =>
            {
                imgCD.fillAmount = val / maxTime;
                imgMask.fillAmount = val / maxTime;
                UIPanel.SetTextValue(gameObject, "Text_time", GameUtils.Sec2MS((int)Math.Ceiling(val)));
            }, leftTime, 0, leftTime).setOnComplete(() =>
            {
                _tweenCD = null;
                UIBeginNormal();
            });
        }
        private void UIBeginNormal()
        {
            ShowForbidden(false);
            imgLock.gameObject.SetActive(false);
            ShowEffect(true);
            imgMask.gameObject.SetActive(false);

            // The mask is first hidden, then shown full again for this case, so these skills look
            // dimmed even when ready.
            if ((!_isMainSkill) && (!_isCastable))  //不能主动释放的技能
            {
                imgMask.gameObject.SetActive(true);
                imgMask.fillAmount = 1f;
            }

            imgCD.gameObject.SetActive(false);

            imgCast.gameObject.SetActive(false);
            txtTime.gameObject.SetActive(false);
            txtState.gameObject.SetActive(false);

            // This overload cancels every LeanTween on the object, not just this one. When reached
            // from a completion handler, the reference is already null and nothing is cancelled.
            if (_tweenCast != null)
            {
                LeanTween.cancel(gameObject);
                _tweenCast = null;
            }

            if (_tweenCD != null)
            {
                LeanTween.cancel(gameObject);
                _tweenCD = null;
            }

            txtState.text = string.Empty;
        }

        /// <summary>
        /// Only the on-screen tweens are paused; a later JudgeState rebuilds them from the
        /// data-side remaining times.
        /// </summary>
        public void Pause()
        {
            if (_tweenCast != null)
            {
                _tweenCast.pause();
            }

            if (_tweenCD != null)
            {
                _tweenCD.pause();
            }
        }

        public void Resume()
        {
            if (_tweenCast != null)
            {
                _tweenCast.resume();
            }

            if (_tweenCD != null)
            {
                _tweenCD.resume();
            }
        }

        /// <summary>
        /// The data-side cooldown starts first, so the JudgeState below reads a positive cast time
        /// and enters the casting display. onCastBegin listeners run before that display update.
        /// </summary>
        public void Cast()
        {
            if (_isMainSkill)
            {
                Singleton<SkillData>.Instance.CDSKill(_skillId);
            }
            else
            {
                Singleton<DefendData>.Instance.CDSKill(_skillId);
            }
            SoundManager.Instance.PlayOneShot("ui_use_skill");

            if (onCastBegin != null)
            {
                onCastBegin(_skillId);
            }
            JudgeState(false, false);
        }

        /// <summary>
        /// The tweens treat these values as seconds; every getter routes by _isMainSkill to
        /// SkillData or DefendData.
        /// </summary>
        int GetCastTime()
        {
            if (_isMainSkill)
            {
                return Singleton<SkillData>.Instance.GetCastTime(_skillId);
            }
            else
            {
                return Singleton<DefendData>.Instance.GetCastTime(_skillId);
            }
        }

        int GetCastMaxTime()
        {
            if (_isMainSkill)
            {
                return Singleton<SkillData>.Instance.GetCastMaxTime(_skillId);
            }
            else
            {
                return Singleton<DefendData>.Instance.GetCastMaxTime(_skillId);
            }
        }

        int GetCDTime()
        {
            if (_isMainSkill)
            {
                return Singleton<SkillData>.Instance.GetCDTime(_skillId);
            }
            else
            {
                return Singleton<DefendData>.Instance.GetCDTime(_skillId);
            }
        }

        int GetCDMaxTime()
        {
            if (_isMainSkill)
            {
                return Singleton<SkillData>.Instance.GetCDMaxTime(_skillId);
            }
            else
            {
                return Singleton<DefendData>.Instance.GetCDMaxTime(_skillId);
            }
        }

        /// <summary>
        /// SkillData.ClearCD takes no skill id; for non-main skills, only a running cooldown
        /// display is reset.
        /// </summary>
        public void ClearCD()
        {
            if (_isMainSkill)
            {
                Singleton<SkillData>.Instance.ClearCD();
            }
            // A running cast is left alone, and the display only jumps to ready when a cooldown
            // tween is active.
            if (_tweenCD != null)
            {
                UIBeginNormal();
            }
        }


        /// <summary>
        /// Null-checked because Awake's lookup of the effect child may find nothing.
        /// </summary>
        private void ShowEffect(bool isShow)
        {
            if (castEffect != null)
            {
                castEffect.SetActive(isShow);
            }
        }

        /// <summary>
        /// Same null guard for the optional prohibit image.
        /// </summary>
        private void ShowForbidden(bool isShow)
        {
            if (imgForbidden != null)
            {
                imgForbidden.gameObject.SetActive(isShow);
            }
        }

        /// <summary>
        /// A public method, not a Unity callback, so the owner must call it to remove the
        /// level-change listener and stop every tween on this object.
        /// </summary>
        public void Destroy()
        {
            if (_isMainSkill)
            {
                Singleton<EventManager>.Instance.RemoveListener(GlobalVar.CurrentRoot.rootGameObject, EM_Event.EVT_PARTNER_LEVEL, SetLock);
            }

            if (this.gameObject != null)
            {
                LeanTween.cancel(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Shows a progress value on a Slider; reaching full turns the fill green and enables its
    /// material animation, and anything below full shows blue with the animation off.
    /// </summary>
    public class SliderComp : MonoBehaviour
    {
        private Slider slider;
        private Image fill;
        private MaterialUVAnimation materialUVAnimationComp;

        /// <summary>
        /// Channels are written as 0–255 values divided down to Unity's 0–1 range.
        /// </summary>
        Color color_green = new Color(27f / 255, 204f / 255, 13f / 255, 1f);
        Color color_blue  = new Color(13f / 255, 162f / 255, 223f / 255, 1);

        void Awake()
        {
            slider = this.gameObject.GetComponent<Slider>();
            fill = UIPanel.FindComponent<Image>(gameObject, "Fill Area/Fill");
            // The fill may lack MaterialUVAnimation, so this reference can be null.
            materialUVAnimationComp = fill.GetComponent<MaterialUVAnimation>();
        }


        /// <summary>
        /// Lowercase name, so it is a method, not a property: callers write value(x). Values of 1
        /// or more count as full; for example, 0.99 stays blue.
        /// </summary>
        public void value(float value)
        {
            slider.value = value;
            if (value >= 1f)
            {
                enabledEffect(true);
                fill.color = color_green;
            }
            else
            {
                enabledEffect(false);
                fill.color = color_blue;
            }
        }

        /// <summary>
        /// Does nothing when the fill has no MaterialUVAnimation component.
        /// </summary>
        public void enabledEffect(bool on)
        {
            if (materialUVAnimationComp != null)
            {
                if (on)
                {
                    materialUVAnimationComp.material_enabled = true;
                }
                else
                {
                    materialUVAnimationComp.material_enabled = false;
                }

            }
        }
    }
}
