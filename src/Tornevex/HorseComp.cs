using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    /// <summary>
    /// 战斗界面的坐骑技能按钮:施放(上马)时间与冷却时间由HorseData按服务器时间计算
    /// </summary>
    public class HorseComp : MonoBehaviour
    {
        private int _horseId;
        private bool _isLock;
        private bool _isForbidden;

        public Action<int> onCastBegin;
        public Action<int> onEffectBegin;
        public Action<int> onClickDuringCD;

        private GameObject castEffect;
        private Image imgForbidden;
        private Image imgLock;
        private Image imgMask;
        private Image imgCast;
        private Image imgCD;
        private Text txtTime;
        private Text txtState;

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
            UIPanel.BindListener(gameObject, OnClick);
        }

        void Start()
        {
            JudgeState();
        }

        public void SetID(int id)
        {
            _horseId = id;
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_CUR_LEVEL, SetLock);
        }

        //设置是否禁用
        public void SetForbidden(bool isForbidden)
        {
            _isForbidden = isForbidden;
            JudgeState();
        }

        //坐骑功能开启前锁定
        public void SetLock(object param = null)
        {
            _isLock = !Singleton<HorseData>.Instance.IsFunctionOpen();
            JudgeState();
        }

        public void OnClick()
        {
            if (_isForbidden)
            {
                return;
            }
            SoundManager.Instance.PlayOneShot("ui_common_click");
            if (_isLock)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Skill_UnLock_Level", Singleton<HorseData>.Instance.HORSE_OPEN_LEVEL));
                return;
            }
            if (_tweenCast != null)
            {
                return;
            }
            if (_tweenCD != null)
            {
                if (onClickDuringCD != null)
                {
                    onClickDuringCD(_horseId);
                }
                return;
            }
            Cast();
        }

        public void Cast()
        {
            Singleton<HorseData>.Instance.CDSKill();
            SoundManager.Instance.PlayOneShot("ui_use_skill");
            if (onCastBegin != null)
            {
                onCastBegin(_horseId);
            }
            JudgeState();
        }

        public void JudgeState()
        {
            HorseData horseData = Singleton<HorseData>.Instance;
            int castLeft = horseData.GetCastTime();
            int cdLeft = horseData.GetCDTime();

            if (_isForbidden)
            {
                ShowState(true, false, false);
                imgMask.fillAmount = 1f;
            }
            else if (_isLock)
            {
                ShowState(false, true, false);
                imgMask.fillAmount = 1f;
            }
            else if (castLeft > 0)
            {
                UIBeginCast(castLeft);
                if (onEffectBegin != null)
                {
                    onEffectBegin(_horseId);
                }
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

        private void ShowState(bool forbidden, bool locked, bool effect)
        {
            CancelTweens();
            if (imgForbidden != null)
            {
                imgForbidden.gameObject.SetActive(forbidden);
            }
            imgLock.gameObject.SetActive(locked);
            if (castEffect != null)
            {
                castEffect.SetActive(effect);
            }
            imgMask.gameObject.SetActive(!effect);
            imgCD.gameObject.SetActive(false);
            imgCast.gameObject.SetActive(false);
            txtTime.gameObject.SetActive(false);
            txtState.gameObject.SetActive(false);
        }

        private void UIBeginCast(float leftTime)
        {
            ShowState(false, false, false);
            float castMaxTime = Singleton<HorseData>.Instance.GetCastMaxTime();
            float cdMaxTime = Singleton<HorseData>.Instance.GetCDMaxTime();
            imgCast.gameObject.SetActive(true);
            txtTime.gameObject.SetActive(true);
            txtState.gameObject.SetActive(true);
            txtState.text = Singleton<LangData>.Instance.Get("client_lang_info_name_SKill_Casting");
            _tweenCast = LeanTween.value(gameObject, (float val, float per) =>
            {
                imgCast.fillAmount = val / castMaxTime;
                imgMask.fillAmount = val / castMaxTime;
                txtTime.text = (int)Math.Ceiling(val) + "s";
            }, leftTime, 0, leftTime).setOnComplete(() =>
            {
                _tweenCast = null;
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
            ShowState(false, false, false);
            float maxTime = Singleton<HorseData>.Instance.GetCDMaxTime();
            imgCD.gameObject.SetActive(true);
            txtTime.gameObject.SetActive(true);
            txtState.gameObject.SetActive(true);
            txtState.text = Singleton<LangData>.Instance.Get("client_lang_info_name_SKill_Cding");
            _tweenCD = LeanTween.value(gameObject, (float val, float per) =>
            {
                imgCD.fillAmount = val / maxTime;
                imgMask.fillAmount = val / maxTime;
                txtTime.text = GameUtils.Sec2MS((int)Math.Ceiling(val));
            }, leftTime, 0, leftTime).setOnComplete(() =>
            {
                _tweenCD = null;
                UIBeginNormal();
            });
        }

        private void UIBeginNormal()
        {
            ShowState(false, false, true);
            txtState.text = string.Empty;
        }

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

        //冷却还原
        public void ClearCD()
        {
            Singleton<HorseData>.Instance.ClearCD();
            if (_tweenCD != null)
            {
                UIBeginNormal();
            }
        }

        public void Destroy()
        {
            Singleton<EventManager>.Instance.RemoveListener(gameObject, EM_Event.EVT_CUR_LEVEL, SetLock);
            if (this.gameObject != null)
            {
                LeanTween.cancel(this.gameObject);
            }
        }
    }
}
