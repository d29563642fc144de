using System;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 飞行中的精灵/宝箱:在父节点范围内来回飞,被点击后回调并消失
    /// </summary>
    public class FlySpriteComp : MonoBehaviour
    {
        public Action<int> clickCallBack;
        public int spriteType;
        public float speed = 120f;

        private RectTransform _rect;
        private RectTransform _parentRect;
        private Vector2 _velocity;

        void Start()
        {
            _rect = GetComponent<RectTransform>();
            _parentRect = transform.parent.GetComponent<RectTransform>();
            Vector2 half = _parentRect.sizeDelta / 2;
            //从左侧随机高度飞入
            _rect.anchoredPosition = new Vector2(-half.x, GameUtils.RandFloat(-half.y / 2, half.y / 2));
            _velocity = new Vector2(speed, speed / 2);
            UIPanel.BindListener(gameObject, OnClick);
        }

        void Update()
        {
            Vector2 half = _parentRect.sizeDelta / 2;
            Vector2 pos = _rect.anchoredPosition + _velocity * Time.deltaTime;
            if (pos.x < -half.x || pos.x > half.x)
            {
                _velocity.x = -_velocity.x;
                pos.x = Mathf.Clamp(pos.x, -half.x, half.x);
            }
            if (pos.y < -half.y || pos.y > half.y)
            {
                _velocity.y = -_velocity.y;
                pos.y = Mathf.Clamp(pos.y, -half.y, half.y);
            }
            _rect.anchoredPosition = pos;
        }

        private void OnClick()
        {
            if (clickCallBack != null)
            {
                clickCallBack(spriteType);
            }
            GameUtils.Destroy(gameObject);
        }
    }
}
