/*
 * Steps a highlight around a ring of numbered positions on a millisecond timer, reporting each
 * step through OnNextCallBack and the final one through OnEndCallback. StartRoll sets the start
 * index and times. While rolling, Update first decides each frame whether to begin slowing and
 * then advances at most one step when the next due time is reached. Once slowing, each step
 * lengthens the wait, and the wheel stops and resets when the wait reaches the maximum interval on
 * the target index.
 */
using System;
using UnityEngine;
namespace Tornevex
{
    public class WheelComp : MonoBehaviour
    {
        private static int _baseRollInterval = 50;      //标准滚动间隔时间
        private static int _maxRollInterval = 250;       //最大滚动间隔
        private static int _fastRollTimeMin = 2000;      //快速滚动时最小保持时间

        public int count;
        public int targetIndex;                          //目标结果
        public Action<int> OnNextCallBack;
        public Action<int> OnEndCallback;

        private int _slowDownTimes;
        private bool _isRolling;                    //正在旋转
        private bool _isSlowingDown;                 //正在减速
        private long _rollingStartTimeStamp;          //开始旋转时间戳
        private long _rollingNextTimeStamp;             //下次改变奖励的间隔
        private int _curIndex;

        /// <summary>
        /// Steps of lookahead: slowing begins when the target is this many steps ahead, so a count
        /// of 12 gives 4.
        /// </summary>
        private int _stopSteps                      //正常滚动时的停止步数
        {
            get
            {
                return count / 3;
            }
        }
        /// <summary>
        /// Integer division: with count 12, (250 - 50) / 12 = 16 ms is added per slow step.
        /// </summary>
        private int _slowDownInterval               //减速时每次增加的间隔
        {
            get
            {
                return (_maxRollInterval - _baseRollInterval) / count;
            }
        }

        void Start()
        {
            // A count of 0 would make the _slowDownInterval division fail, so the component
            // removes itself instead of rolling.
            if (count == 0)
            {
                Destroy(gameObject.GetComponent<WheelComp>());
                Debuger.LogError("AllIndexs not init!");
                return;
            }
            InitValue();
        }

        void Update()
        {
            if (!_isRolling) return;  // 没在滚动状态就跳过运行 
            var curTimeStamp = GameUtils.GetTimeStamp(false);

            CheckRollSpeed(curTimeStamp);
            CheckRollPosition(curTimeStamp);
        }

        private void CheckRollSpeed(long curTime)
        {
            var timeElp = curTime - _rollingStartTimeStamp;
            // The target is reduced modulo 12 while the lookahead is taken modulo count; a
            // targetIndex of 0 or below, such as the -1 set by InitValue, never starts the
            // slowdown, so the wheel keeps rolling until a positive target is set.
            if (timeElp >= _fastRollTimeMin && targetIndex > 0 && ((_curIndex + _stopSteps) % count) == (targetIndex % 12) && !_isSlowingDown)
            {
                _isSlowingDown = true;
            }
        }

        private void CheckRollPosition(long curTime)
        {
            // Only one step is taken per frame, and the next due time advances from the previous
            // one rather than from now, so a late frame shortens the following wait instead of
            // shifting the schedule.
            if (curTime >= _rollingNextTimeStamp)                   //时间戳到期，需要滚动
            {
                _curIndex = GetNextIndex();
                // Each slow step adds one increment: with count 12 the waits run 66, 82 and so on,
                // first reaching at least 250 at 50 + 13 × 16 = 258, so the earliest stop is a
                // target visit on the thirteenth slow step or later.
                if (_isSlowingDown) _slowDownTimes++;

                //当前时间长度
                var rollInterval = _baseRollInterval + _slowDownTimes * _slowDownInterval;
                //更新下次时间标记
                _rollingNextTimeStamp += rollInterval;

                //已减速到最大间隔且到达目标则结束，否则继续滚动
                if (rollInterval >= _maxRollInterval && _curIndex == targetIndex)
                {
                    OnEnd();
                }
                else
                {
                    OnNext();
                }
            }
        }

        private int GetNextIndex()
        {
            int theIndex = _curIndex + 1;
            // Wraps within a fixed ring of 12 positions numbered 1 to 12, regardless of count: 11
            // becomes 12 and 12 becomes 1.
            theIndex = (theIndex - 1) % 12 + 1;
            return theIndex;
        }

        private void OnEnd()
        {
            if(OnEndCallback != null)
            {
                OnEndCallback (_curIndex);
            }
            InitValue();
        }

        private void OnNext()
        {
            OnNextCallBack (_curIndex);
        }

        private void InitValue()
        {
            _isRolling = false;
            _isSlowingDown = false;
            _slowDownTimes = 0;
            // Clearing the target means a new positive targetIndex must be assigned for every
            // spin.
            targetIndex = -1;
        }
        public void StartRoll(int startIndex)
        {
            SoundManager.Instance.PlayOneShot("ui_wheel_roll");

            _isRolling = true;
            _rollingStartTimeStamp = GameUtils.GetTimeStamp(false);
            _curIndex = startIndex;
            // The first step is due one base interval, 50 ms, after the start.
            _rollingNextTimeStamp = _rollingStartTimeStamp + _baseRollInterval;
        }
    }
}
