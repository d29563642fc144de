/*
 * A callback timer that TimeUtils checks on each Update. Triggle runs the callback with a running
 * call count and restarts the wait from now. It removes one-shot timers, and timers whose target
 * object is gone.
 */
using System;
using UnityEngine;

namespace Tornevex
{
    public class Timer : IComparable<Timer>
    {
        public GameObject target;
        public long startTime;
        public long interval;
        public CallBack cb;
        public bool isLoop;
        public int callTimes = 0;
        public bool isPause;

        public Timer()
        {
            isPause = false;
        }

        public Timer(GameObject target, long interval, CallBack cb, bool isLoop = true)
        {
            this.target = target;
            this.interval = interval;
            this.cb = cb;
            startTime = GameUtils.GetTimeStamp(false);
            this.isLoop = isLoop;

        }
        [XLua.CSharpCallLua]
        public delegate void CallBack(int callTimes);

        /// <summary>
        /// Orders by interval only, which is what TimeUtils sorts its list by.
        /// </summary>
        public int CompareTo(Timer t)
        {
            return interval.CompareTo(t.interval);
        }

        public void Stop()
        {
            Singleton<TimeUtils>.Instance.StopTimer(this);
        }

        public void Pause()
        {
            isPause = true;
        }

        public void Resume()
        {
            isPause = false;
        }

        public Timer Triggle()
        {
            // Unity's overloaded == makes a destroyed target compare equal to null, so a destroyed
            // owner stops its timer here.
            if (target == null)
            {
                Stop();
                return null;
            }
            if (isPause == false)
            {
                // A timer with no callback, like a paused one, is never restarted or stopped here,
                // even if it does not loop.
                if (cb != null)
                {
                    long cur = GameUtils.GetTimeStamp(false);
                    startTime = cur;
                    ++callTimes;
                    cb(callTimes);
                    if (isLoop == false)
                    {
                        Stop();
                        return null;
                    }
                }
            }
            return this;
        }
    }
}
