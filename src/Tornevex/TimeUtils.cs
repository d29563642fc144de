/*
 * Keeps game time for the client: serverTime is local time plus the serverTimeDis offset. Update
 * fires due Timer objects and checks for a day change. Timers sit in a list kept sorted by
 * interval and are measured against GetTimeStamp(false). Days are tracked as a Year*1000+DayOfYear
 * key, and EVT_NEXTDAY is raised when that key grows. Static helpers turn second timestamps into
 * local DateTime values and strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    public class TimeUtils : Singleton<TimeUtils>
    {
        public int serverTimeDis = 0;

        List<Timer> _timers;

        int _curDay = 0;
        public int curDay
        {
            get
            {
                return _curDay;
            }

            set
            {
                // Any assignment stores the key for the current server day, Year*1000 + DayOfYear.
                // This keeps day 1 of a year above day 365 or 366 of the year before.
                int curTimeStamp = Singleton<TimeUtils>.Instance.serverTime;
                DateTime cur = ConvertTimeStampToDateTime(curTimeStamp);
                _curDay = cur.Year * 1000 + cur.DayOfYear;
            }
        }

        public int serverTime
        {
            get
            {
                return localTime + serverTimeDis;
            }
        }

        public int localTime
        {
            get
            {
                return (int)GameUtils.GetTimeStamp(true);
            }
        }

        public TimeUtils()
        {
            _timers = new List<Timer>();
        }

        public void Update()
        {
            for (int i = 0; i < _timers.Count; ++i)
            {
                Timer t = _timers[i];
                long ts = GameUtils.GetTimeStamp(false);
                // interval is in the same units as GetTimeStamp(false), since SetTimer multiplies
                // seconds by 1000. A due timer's Triggle resets startTime, so a looping timer
                // waits a full interval again. A paused timer stays due and is passed to Triggle
                // on every Update.
                if (ts - t.startTime >= t.interval)
                {
                    t.Triggle();
                }
            }
            CheckNextDay();
        }

        void CheckNextDay()
        {
            // Day tracking stays off until curDay is assigned; while it is 0, no day change is
            // reported.
            if (curDay == 0)
            {
                return;
            }
            int curTimeStamp = Singleton<TimeUtils>.Instance.serverTime;
            DateTime cur = ConvertTimeStampToDateTime(curTimeStamp);
            int day = cur.Year * 1000 + cur.DayOfYear;
            if (day > curDay)
            {
                curDay = day;
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_NEXTDAY);
                Debuger.Log("检查到隔天");
            }
        }

        public Timer SetTimer(GameObject target, double interval, Timer.CallBack cb, bool isLoop = true)
        {
            // Seconds are scaled by 1000: an interval of 1.5 becomes 1500.
            long timestamp = (long)(interval * 1000);
            Timer t = new Timer() { startTime = GameUtils.GetTimeStamp(false), interval = timestamp, cb = cb, isLoop = isLoop, target = target };
            _timers.Add(t);
            // Sorting uses Timer.CompareTo, so shorter intervals come first.
            _timers.Sort();
            return t;
        }


        public void StopTimer(Timer timer)
        {
            if (timer != null && _timers.Contains(timer))
            {
                _timers.Remove(timer);
            }
        }

        public bool HaveTimer(Timer timer)
        {
            if (timer != null)
            {
                return _timers.Contains(timer);
            }
            return false;
        }

        public void AddTimer(Timer timer)
        {
            _timers.Add(timer);
            _timers.Sort();
        }


        public Timer SetTimeout(GameObject target, int time, Timer.CallBack cb)
        {
            // time is an absolute server timestamp in seconds, and the delay is time minus
            // serverTime. A time already in the past gives a negative interval, which is due on
            // the next Update.
            return SetTimer(target, time - serverTime, cb, false);
        }

        public int Get0AMTimeStamp()
        {
            DateTime now = DateTime.Now;
            DateTime time0 = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            int tsp = ConvertToTimestamp(time0);
            return tsp;
        }

        public int GetNext0AMTimeStamp()
        {
            DateTime now = DateTime.Now.AddDays(1);
            DateTime next0AM = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            int tsp = ConvertToTimestamp(next0AM);
            return tsp;
            
        }
        public int GetNextHourTimeStamp()
        {
            DateTime now = DateTime.Now.AddHours(1);
            // Adds an hour, then zeroes minutes and seconds: at 14:37 this gives 15:00 local time.
            DateTime nextHour = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
            int tsp = ConvertToTimestamp(nextHour);
            return tsp;
        }

        public int ConvertToTimestamp(DateTime time)
        {
            // This is the epoch moved into local time, so a local wall-clock time minus it gives
            // seconds since the epoch, truncated to int.
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            TimeSpan span = time - start;
            return (int)span.TotalSeconds;
        }

        public static string ConvertTimeStampToDateTimeString(int timeStampSec)
        {
            long timeStampMS = timeStampSec * 1000L;
            System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            System.DateTime ndt = dt.AddMilliseconds(timeStampMS);
            return ndt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string ConvertTimeStampToDateTimeHMString(int timeStampSec)
        {
            long timeStampMS = timeStampSec * 1000L;
            System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            System.DateTime ndt = dt.AddMilliseconds(timeStampMS);
            return ndt.ToString("HH:mm");
        }

        public static DateTime ConvertTimeStampToDateTime(int timeStampSec)
        {
            long timeStampMS = timeStampSec * 1000L;
            System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            System.DateTime ndt = dt.AddMilliseconds(timeStampMS);
            return ndt;
        }

        public static string ConvertTimeToProperString(int timeSec)
        {
            // Above one day, only whole days are shown: 200000 gives 2 plus the day label. Exactly
            // 86400 still goes to Sec2HMS.
            if (timeSec > 86400)
            {
                return (timeSec / 86400).ToString() + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Day");
            }
            
            return GameUtils.Sec2HMS(timeSec);
        }
    }
}
