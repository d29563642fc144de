using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    // 滚动列表的单元可见性: 单元进入或离开可视区域时回调
    public class ScrollUnitVisible : MonoBehaviour
    {
        public Action<GameObject, bool> VisibleCallback;

        private Dictionary<GameObject, bool> _states = new Dictionary<GameObject, bool>();

        void LateUpdate()
        {
            CheckAllUnits(false);
        }

        // 忘记已记录的可见性, 下次检测时全部回调
        public void Reset()
        {
            _states.Clear();
        }

        // isForce: 可见性没有变化的单元也回调
        public void CheckAllUnits(bool isForce)
        {
            ScrollRect scrollRect = GetComponent<ScrollRect>();
            if (VisibleCallback == null || scrollRect.content == null)
            {
                return;
            }
            Rect view = GetWorldRect(scrollRect.viewport != null ? scrollRect.viewport : transform);
            foreach (Transform unit in scrollRect.content)
            {
                Rect rect = GetWorldRect(unit);
                bool isVisible = rect.xMax > view.xMin && rect.xMin < view.xMax && rect.yMax > view.yMin && rect.yMin < view.yMax;
                bool oldVisible;
                if (isForce || !_states.TryGetValue(unit.gameObject, out oldVisible) || oldVisible != isVisible)
                {
                    _states[unit.gameObject] = isVisible;
                    VisibleCallback(unit.gameObject, isVisible);
                }
            }
        }

        public static Rect GetWorldRect(Transform t)
        {
            RectTransform rt = t as RectTransform;
            Vector2 size = rt != null ? rt.rect.size : Vector2.zero;
            Vector2 pivot = rt != null ? rt.pivot : new Vector2(0.5f, 0.5f);
            Vector3 scale = t.lossyScale;
            float width = size.x * scale.x;
            float height = size.y * scale.y;
            return new Rect(t.position.x - pivot.x * width, t.position.y - pivot.y * height, width, height);
        }
    }
}
