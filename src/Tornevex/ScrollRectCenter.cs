using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    // 滚动列表中心检测: 离可视区域中心最近的单元变化时回调它的 id (ScrollViewAsync 的数据)
    public class ScrollRectCenter : MonoBehaviour
    {
        private Action<object> _onCenter;
        private bool _isInit;
        private object _centerId;

        public void SetOnCenter(Action<object> onCenter)
        {
            _onCenter = onCenter;
        }

        // 列表滚动到位后开始检测
        public void Init()
        {
            _isInit = true;
            _centerId = null;
            CheckCenter();
        }

        void LateUpdate()
        {
            if (_isInit)
            {
                CheckCenter();
            }
        }

        private void CheckCenter()
        {
            ScrollRect scrollRect = GetComponent<ScrollRect>();
            ScrollViewAsync scrollView = GetComponent<ScrollViewAsync>();
            if (scrollView == null)
            {
                return;
            }
            Rect view = ScrollUnitVisible.GetWorldRect(scrollRect.viewport != null ? scrollRect.viewport : transform);
            object nearestId = null;
            float nearest = float.MaxValue;
            foreach (KeyValuePair<object, GameObject> unit in scrollView.GetAllUnits())
            {
                Rect rect = ScrollUnitVisible.GetWorldRect(unit.Value.transform);
                float dis = scrollRect.horizontal ? Mathf.Abs(rect.x + rect.width / 2 - (view.x + view.width / 2))
                                                  : Mathf.Abs(rect.y + rect.height / 2 - (view.y + view.height / 2));
                if (dis < nearest)
                {
                    nearest = dis;
                    nearestId = unit.Key;
                }
            }
            if (nearestId != null && !nearestId.Equals(_centerId))
            {
                _centerId = nearestId;
                if (_onCenter != null)
                {
                    _onCenter(_centerId);
                }
            }
        }
    }
}
