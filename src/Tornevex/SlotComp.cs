/*
 * Drives one slot-machine reel built on a ScrollRect by tweening its content with LeanTween from a
 * start position to a wrap position and snapping it back, again and again, so the units appear to
 * loop. StartRoll begins the loop, and EndRoll records a target unit id. Once the fast phase has
 * lasted at least MIN_FAST_ROLL_TINELONG seconds, Update schedules SlowDown, which stretches the
 * duration of each pass. After a pass has taken MAX_ROLL_INTERVAL, the reel moves the target unit
 * onto midUnit's spot, reports ID through OnEndCallback and resets its state for the next spin.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
namespace Tornevex
{
    public class SlotComp : MonoBehaviour
    {
        /// <summary>
        /// Minimum seconds of fast rolling before a requested slowdown may begin; Update multiplies
        /// it by 1000 and compares it with a difference of millisecond timestamps.
        /// </summary>
        public static float MIN_FAST_ROLL_TINELONG = 2.0F;
        private static float BASE_ROLL_INTERVAL = 0.15f;
        private static float MAX_ROLL_INTERVAL = 1.5f;
        /// <summary>
        /// Seconds over which SlowDown raises the pass duration from BASE_ROLL_INTERVAL to
        /// MAX_ROLL_INTERVAL.
        /// </summary>
        private static float SLOW_DOWN_TIMELONG = 2.0F;
        public GameObject midUnit;
        public GameObject wrapUnit;
        public Action<int> OnEndCallback;                   //停止滚动的回调
        public int ID;                                      //ID
        public float slowDlay;                              //接收到停止指令时等待时间
        public ScrollRect _scroll;
        private UnityEngine.Vector3 _oriPos;               //起始位置
        private float _wrapPosY;                            //末尾位置
        private bool _isSlowDown;                           //是否减速
        /// <summary>
        /// Duration in seconds of one wrap pass; DoRoll reads it once per pass, so a change made by
        /// SlowDown only takes effect on the next pass.
        /// </summary>
        private float _curInteral;                          //当前速率
        private int _targetUnitId;                          //目标单元
        private long _rollingStartTimeStamp;                //滚动开始时间戳
        private GameObject _contentObj                      //滚动内容
        {
            get
            {
                return _scroll.content.gameObject;
            }
        }

        public SlotComp()
        {
            _targetUnitId = -1;
            // A far-future sentinel makes the elapsed time in Update negative, so no slowdown can
            // be scheduled before StartRoll stamps the real start.
            _rollingStartTimeStamp = 9999999999999L;
        }
        void Start()
        {
            _scroll = gameObject.GetComponent<ScrollRect>();
            _oriPos = _contentObj.transform.position;
            // The wrap point is the origin shifted by the distance between wrapUnit and midUnit,
            // so one pass carries the content exactly that distance before it is snapped back to
            // _oriPos.
            _wrapPosY = _oriPos.y - (wrapUnit.transform.position.y - midUnit.transform.position.y);
            ResetData();
        }
        void Update()
        {
            var curTimeStamp = GameUtils.GetTimeStamp(false);
            var timeElp = curTimeStamp - _rollingStartTimeStamp;
            // Requires a positive target id and the flag raised by DoEndRoll; clearing the flag
            // right after Invoke means SlowDown is scheduled only once per spin.
            if (timeElp >= MIN_FAST_ROLL_TINELONG * 1000 && _targetUnitId > 0 && _isSlowDown)
            {
                Invoke("SlowDown", slowDlay);
                _isSlowDown = false;
            }
        }
        void OnEnd()
        {
            if (OnEndCallback != null)
            {
                OnEndCallback(ID);
            }
            ResetData();
        }
        public void StartRoll()
        {
            _rollingStartTimeStamp = GameUtils.GetTimeStamp(false);
            DoRoll();
        }
        public void DoRoll()
        {
            {
                // The interval is captured so the completion check uses the duration this pass
                // actually ran with, not a value SlowDown changed in the meantime.
                var curInterval = _curInteral;
                LeanTween.moveY(_contentObj, _wrapPosY, curInterval).setOnComplete(() =>
                {
                    LeanTween.cancel(_contentObj);      //回收动画
                    ResetContent();                     //设置位置
                    // SlowDown's tween ends at MAX_ROLL_INTERVAL, so the first pass started after
                    // it finishes is the last one before RollToTarget.
                    if (curInterval < MAX_ROLL_INTERVAL)
                        DoRoll();                       //不是最大速度,继续滚动
                    else
                        RollToTarget();                 //最大速度,滚动到目标
                });
            }
        }
        public void EndRoll(int targetUnitId, float delay = 0.0F)
        {
            Debuger.Log(ID + "[SLOT]开始减速,目标" + targetUnitId);
            _targetUnitId = targetUnitId;
            // The flag is raised only after delay seconds; Update then still waits for the
            // fast-roll minimum and then another slowDlay seconds before slowing.
            Invoke("DoEndRoll", delay);
        }
        private void DoEndRoll()
        {
            _isSlowDown = true;
        }
        private void SlowDown()
        {
            Debuger.Log(ID + "[Slot][SlowDown]");
            LeanTween.value(gameObject, BASE_ROLL_INTERVAL, MAX_ROLL_INTERVAL, SLOW_DOWN_TIMELONG)
            .setOnUpdate((float val) => _curInteral = val).setOnComplete(() =>
            {
                LeanTween.cancel(gameObject);
            });
        }
        private void RollToTarget()
        {
            Debuger.Log(ID + "[Slot][RollToTarget]");
            var targetUnit = FindTargetUnit();
            if (targetUnit != null)
            {
                // Shifts the content so the target unit lands at midUnit's position, measured from
                // the origin because DoRoll has just reset the content there.
                var offsetPosY = _oriPos.y - (targetUnit.position.y - midUnit.transform.position.y);
                LeanTween.moveY(_contentObj, offsetPosY, _curInteral).setOnComplete(() =>
                {
                    LeanTween.cancel(_contentObj);      //回收动画
                    OnEnd();
                });
            }
        }
        /// <summary>
        /// When several children carry the target id as their name, the last one wins; if none
        /// does, null is returned and RollToTarget starts no move, so OnEnd and ResetData are not
        /// reached.
        /// </summary>
        private Transform FindTargetUnit()
        {
            Transform targetUnit = null;
            for (int i = 0; i < _contentObj.transform.childCount; i++)
            {
                var child = _contentObj.transform.GetChild(i);
                if (child.name == _targetUnitId.ToString())
                    targetUnit = child;
            }
            if (targetUnit == null)
                Debuger.Log(ID + "[Slot]找不到目标单元,id=" + _targetUnitId);
            return targetUnit;
        }
        private void ResetContent()
        {
            _contentObj.transform.position = _oriPos;
        }
        /// <summary>
        /// Returns the reel to idle: no pending slowdown, no target, the fast base interval, and
        /// the sentinel start time.
        /// </summary>
        private void ResetData()
        {
            _isSlowDown = false;
            _targetUnitId = -1;
            _curInteral = BASE_ROLL_INTERVAL;
            _rollingStartTimeStamp = 9999999999999L;
        }
    }
}
