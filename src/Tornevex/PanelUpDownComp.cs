using System;
using UnityEngine;

namespace Tornevex
{
    // 底部菜单面板: 全屏/半屏切换, 打开和收起的动画
    public class PanelUpDownComp : MonoBehaviour
    {
        private const float HALF_OFFSET = 440f;     // 半屏时下移的距离
        private const float HIDE_OFFSET = 1280f;    // 收起时下移的距离
        private const float TWEEN_TIME = 0.3f;

        private bool _isFullScreen;
        private Vector3 _fullPos;
        private GameObject _btnUp;
        private GameObject _btnDown;
        private Action<bool> _tweenCallBack;
        private Action _closeFunc;

        public void SetInitState(bool isFullScreen)
        {
            _fullPos = transform.localPosition;
            _isFullScreen = isFullScreen;
            transform.localPosition = GetShowPos();
            RefreshButtons();
        }

        public void SetUpDownButton(GameObject btnUp, GameObject btnDown)
        {
            _btnUp = btnUp;
            _btnDown = btnDown;
            UIPanel.BindListener(_btnUp, () => { ChangeScreen(true); });
            UIPanel.BindListener(_btnDown, () => { ChangeScreen(false); });
            RefreshButtons();
        }

        public void SetTweenCallBack(Action<bool> callBack)
        {
            _tweenCallBack = callBack;
        }

        public void SetCloseFunc(Action closeFunc)
        {
            _closeFunc = closeFunc;
        }

        // 打开(true)时移回显示位置, 否则收起到屏幕下方
        public void DoTween(bool isShow)
        {
            LeanTween.cancel(gameObject);
            LeanTween.moveLocal(gameObject, isShow ? GetShowPos() : GetHidePos(), TWEEN_TIME).setEaseOutQuad();
        }

        // 收起面板, isClose 时收起后关闭面板
        public void TweenClose(bool isClose)
        {
            LeanTween.cancel(gameObject);
            LeanTween.moveLocal(gameObject, GetHidePos(), TWEEN_TIME).setEaseInQuad().setOnComplete(() =>
            {
                if (isClose && _closeFunc != null)
                {
                    _closeFunc();
                }
            });
        }

        private void ChangeScreen(bool isFullScreen)
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            _isFullScreen = isFullScreen;
            RefreshButtons();
            LeanTween.cancel(gameObject);
            LeanTween.moveLocal(gameObject, GetShowPos(), TWEEN_TIME).setEaseOutQuad().setOnComplete(() =>
            {
                if (_tweenCallBack != null)
                {
                    _tweenCallBack(_isFullScreen);
                }
            });
        }

        private void RefreshButtons()
        {
            if (_btnUp != null)
            {
                _btnUp.SetActive(!_isFullScreen);
            }
            if (_btnDown != null)
            {
                _btnDown.SetActive(_isFullScreen);
            }
        }

        private Vector3 GetShowPos()
        {
            return _isFullScreen ? _fullPos : _fullPos - new Vector3(0, HALF_OFFSET, 0);
        }

        private Vector3 GetHidePos()
        {
            return _fullPos - new Vector3(0, HIDE_OFFSET, 0);
        }
    }
}
