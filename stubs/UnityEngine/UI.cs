// Stand-in of Unity's uGUI and event system (not Unity's code): the widgets hold their values and
// their events are real UnityEvents; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
    }

    public class BaseEventData
    {
        public GameObject selectedObject;
    }

    public interface IEventSystemHandler { }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public static class ExecuteEvents
    {
        // The nearest object from root up that has a handler of that kind.
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
                foreach (Component c in t.gameObject.GetComponents<Component>())
                    if (c is T) return t.gameObject;
            return null;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData() { }
        public PointerEventData(EventSystem eventSystem) { }

        public Vector2 position;
        public GameObject pointerPress;
    }

    public enum EventTriggerType
    {
        PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6,
        Scroll = 7, UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12,
        BeginDrag = 13, EndDrag = 14, Submit = 15, Cancel = 16
    }

    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new List<Entry>();

        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        // What a touch of that kind does: every entry of that type is called.
        public void Fire(EventTriggerType type, BaseEventData data)
        {
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == type && e.callback != null) e.callback.Invoke(data);
        }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem _current;

        public static EventSystem current
        {
            get
            {
                if (_current == null) _current = new GameObject("EventSystem").AddComponent<EventSystem>();
                return _current;
            }
            set { _current = value; }
        }

        public GameObject currentSelectedGameObject;

        public bool IsPointerOverGameObject() { return currentSelectedGameObject != null; }

        public bool IsPointerOverGameObject(int pointerId) { return currentSelectedGameObject != null; }

        // No layout here: the pointer is over the object last tapped.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            if (currentSelectedGameObject != null) raycastResults.Add(new RaycastResult { gameObject = currentSelectedGameObject });
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color _color = Color.white;
        public bool raycastTarget = true;
        public Material material;

        public Color color { get { return _color; } set { _color = value; } }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
        }

    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string _text = "";
        public int fontSize = 14;

        public virtual string text { get { return _text; } set { _text = value ?? ""; } }

        // No font here: a character is half the font size wide.
        public float preferredWidth { get { return _text.Length * fontSize * 0.5f; } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        [SerializeField] Sprite _sprite;
        public Type type;
        public float fillAmount = 1f;

        public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Outline : Shadow { }

    public class Shadow : UIBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        public bool interactable = true;
        public Transition transition = Transition.ColorTint;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent _onClick = new ButtonClickedEvent();
        [SerializeField] internal string onClickMethod;

        public ButtonClickedEvent onClick { get { return _onClick; } set { _onClick = value; } }

        // A tap: an interactable, active button calls its listeners, then the prefab's own call (a
        // method of the first script above it that has one).
        public void Press()
        {
            if (!interactable || !isActiveAndEnabled) return;
            _onClick.Invoke();
            if (onClickMethod == null) return;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>())
                {
                    System.Reflection.MethodInfo m = PlayerLoop.FindMethod(b.GetType(), onClickMethod);
                    if (m != null) { m.Invoke(b, null); return; }
                }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] bool _isOn;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (value && group != null) group.TurnOffOthers(this);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal void TurnOffOthers(Toggle on)
        {
            foreach (Toggle t in FindToggles()) if (t != on && t.group == this) t.isOn = false;
        }

        IEnumerable<Toggle> FindToggles()
        {
            foreach (GameObject go in PlayerLoop.AllObjects())
                foreach (Toggle t in go.GetComponents<Toggle>()) yield return t;
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] string _text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        public string text
        {
            get { return _text; }
            set
            {
                string v = value ?? "";
                if (_text == v) return;
                _text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float _value;
        public float minValue;
        public float maxValue = 1f;
        public RectTransform fillRect;
        public SliderEvent onValueChanged = new SliderEvent();

        // A placeholder (missing art) gets the Fill Area/Fill child that a slider prefab has.
        protected override void Awake()
        {
            if (fillRect == null && gameObject.placeholder) fillRect = transform.Find("Fill Area/Fill") as RectTransform;
        }

        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (_value == v) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable { }

    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        // A placeholder (missing art) gets the Viewport/Content children that a scroll view prefab has.
        protected override void Awake()
        {
            if (content == null && gameObject.placeholder)
            {
                viewport = transform.Find("Viewport") as RectTransform;
                content = transform.Find("Viewport/Content") as RectTransform;
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        public class DropdownEvent : UnityEvent<int> { }

        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        [SerializeField] int _value;

        public int value
        {
            get { return _value; }
            set
            {
                int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (_value == v) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }

        public void AddOptions(List<OptionData> list) { options.AddRange(list); }

        public void AddOptions(List<string> list) { foreach (string s in list) options.Add(new OptionData(s)); }

        public void ClearOptions() { options.Clear(); _value = 0; }
    }

    public abstract class LayoutGroup : UIBehaviour { }

    public class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing;
        public Constraint constraint;
        public int constraintCount = 2;
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }

        public FitMode horizontalFit;
        public FitMode verticalFit;
    }

    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth = -1f;
        public float preferredHeight = -1f;
    }

    public class Mask : UIBehaviour { }

    public class RectMask2D : UIBehaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        public abstract void RemoveAllListeners();
        public abstract int GetListenerCount();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public override void RemoveAllListeners() { calls.Clear(); }
        public override int GetListenerCount() { return calls.Count; }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public override void RemoveAllListeners() { calls.Clear(); }
        public override int GetListenerCount() { return calls.Count; }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}
