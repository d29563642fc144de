using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Tornevex
{
    // 长按组件: 按下超过 PRESS_TIME 触发 onLongPress, 抬起时 onLongPressCancel; 短按为 onClick
    public class LongPress : MonoBehaviour
    {
        private const float PRESS_TIME = 0.5f;

        public UnityEvent onClick = new UnityEvent();
        public UnityEvent onLongPress = new UnityEvent();
        public UnityEvent onLongPressCancel = new UnityEvent();

        private bool _isDown;
        private bool _isLongPress;
        private float _downTime;

        void Awake()
        {
            GameUtils.AddRaycastTarget(gameObject);
            EventTrigger trigger = gameObject.GetComponent<EventTrigger>();
            if (trigger == null)
            {
                trigger = gameObject.AddComponent<EventTrigger>();
            }
            AddEntry(trigger, EventTriggerType.PointerDown, OnPointerDown);
            AddEntry(trigger, EventTriggerType.PointerUp, OnPointerUp);
            AddEntry(trigger, EventTriggerType.PointerExit, OnPointerUp);
            AddEntry(trigger, EventTriggerType.PointerClick, OnPointerClick);
        }

        void Update()
        {
            if (_isDown && !_isLongPress && Time.time - _downTime >= PRESS_TIME)
            {
                _isLongPress = true;
                onLongPress.Invoke();
            }
        }

        private void OnPointerDown(BaseEventData data)
        {
            _isDown = true;
            _isLongPress = false;
            _downTime = Time.time;
        }

        private void OnPointerUp(BaseEventData data)
        {
            if (!_isDown)
            {
                return;
            }
            _isDown = false;
            if (_isLongPress)
            {
                onLongPressCancel.Invoke();
            }
        }

        private void OnPointerClick(BaseEventData data)
        {
            if (!_isLongPress)
            {
                onClick.Invoke();
            }
            _isLongPress = false;
        }

        private static void AddEntry(EventTrigger trigger, EventTriggerType type, UnityAction<BaseEventData> handler)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = type;
            entry.callback.AddListener(handler);
            trigger.triggers.Add(entry);
        }
    }
}
