using System;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 界面特效动画:每次显示时播放一遍(length秒),播完回调EndCallBack
    /// </summary>
    public class AnimationComp : MonoBehaviour
    {
        public float length = 1f;

        public Action EndCallBack;

        private float _time;
        private bool _playing;

        void OnEnable()
        {
            _time = 0f;
            _playing = true;
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.speed = 1f;
            }
        }

        void Update()
        {
            if (!_playing)
            {
                return;
            }
            _time += Time.deltaTime;
            if (_time >= length)
            {
                _playing = false;
                if (EndCallBack != null)
                {
                    EndCallBack();
                }
            }
        }

        /// <summary>
        /// 停在当前帧
        /// </summary>
        public void Pause()
        {
            _playing = false;
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.speed = 0f;
            }
        }
    }
}
