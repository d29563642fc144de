// Stand-in of the Unity engine (not Unity's code): GameObject with its components and the
// blank placeholders that stand for missing art (a placeholder creates the children and
// components that the game asks it for).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keep;
        internal bool placeholder;
        internal HashSet<string> absent;   // what a prefab view says the prefab has not: children, scripts
        internal bool asset;
        internal string sceneName;
        private Transform _transform;

        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            _transform = new Transform();
            Attach(_transform);
            if (!asset) PlayerLoop.AddRoot(this);
        }

        internal static GameObject Placeholder(string name, bool asset)
        {
            GameObject go = new GameObject(name, asset);
            go.placeholder = true;
            return go;
        }

        public Transform transform { get { return _transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || asset) return false;
                for (Transform t = _transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfValue) return false;
                return true;
            }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            bool isActive = activeInHierarchy;
            if (wasActive != isActive) PlayerLoop.ActiveChanged(this, isActive);
        }

        void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is RectTransform rt) { components.Remove(_transform); _transform.ReplaceWith(rt); _transform = rt; }
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return _transform;
            if (type == typeof(RectTransform) && _transform is RectTransform) return _transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.name = name;
            Attach(c);
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponentInternal(req.type) == null) AddComponent(req.type);
            if (placeholder && type.Assembly != typeof(GameObject).Assembly) FillMissing(c);
            PlayerLoop.Added(c);
            return c;
        }

        // The prefab's data is missing: a script on a placeholder gets empty arrays (Unity never leaves
        // them null) and, for each object of the engine it names, a placeholder child of that name.
        void FillMissing(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null || f.IsInitOnly) continue;
                Type t = f.FieldType;
                if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t == typeof(GameObject)) f.SetValue(c, transform.Find(f.Name).gameObject);
                else if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly && !t.IsAbstract)
                    f.SetValue(c, transform.Find(f.Name).GetComponent(t));
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component GetComponentInternal(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            Component c = GetComponentInternal(type);
            if (c == null && placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
                && (absent == null || !absent.Contains(type.FullName)))
                c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T found = Search<T>(_transform, includeInactive);
            if (found == null && placeholder) return GetComponent<T>();
            return found;
        }

        static T Search<T>(Transform t, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return default(T);
            foreach (Component c in t.gameObject.components)
                if (!c.destroyed && c is T found) return found;
            foreach (Transform child in t.children)
            {
                T found = Search<T>(child, includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(_transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeSelfValue) return;
            foreach (Component c in t.gameObject.components)
                if (!c.destroyed && c is T found) list.Add(found);
            foreach (Transform child in t.children) Collect(child, includeInactive, list);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = PlayerLoop.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                received = true;
                m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.StartsWith("/")) name = name.Substring(1);
            string first = name.Split('/')[0];
            foreach (GameObject go in PlayerLoop.AllObjects())
            {
                if (go == null || !go.activeInHierarchy || go.transform.parent != null) continue;
                if (go.name == first)
                {
                    if (first == name) return go;
                    Transform t = go.transform.FindExisting(name.Substring(first.Length + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            foreach (GameObject go in PlayerLoop.AllObjects())
                if (go != null && go.activeInHierarchy && go.name == name) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in _transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray()) PlayerLoop.Destroying(c, wasActive);
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            if (_transform.parent != null) _transform.parent.children.Remove(_transform);
            PlayerLoop.RemoveRoot(this);
        }

        internal GameObject CloneTree(Transform parent, bool worldPositionStays)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneShape(map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component src) CopySerialized(src, pair.Value, map);
            if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
            clone.StartTree();
            return clone;
        }

        GameObject CloneShape(Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(name, true);
            clone.placeholder = placeholder;
            clone.absent = absent;
            clone.layer = layer;
            clone.tag = tag;
            clone.activeSelfValue = activeSelfValue;
            map[this] = clone;
            if (_transform is RectTransform) clone.AddComponent(typeof(RectTransform));
            map[_transform] = clone._transform;
            clone._transform.CopyLocal(_transform);
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.name = name;
                clone.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in _transform.children)
            {
                GameObject cc = child.gameObject.CloneShape(map);
                cc.transform.parentTransform = clone._transform;
                clone._transform.children.Add(cc.transform);
            }
            return clone;
        }

        // A copy made by Instantiate joins the scene, and its components wake as AddComponent's do.
        void StartTree()
        {
            foreach (GameObject go in AllInTree()) go.asset = false;
            if (_transform.parent == null) PlayerLoop.AddRoot(this);
            foreach (GameObject go in AllInTree())
                foreach (Component c in go.components.ToArray()) PlayerLoop.Added(c);
        }

        internal IEnumerable<GameObject> AllInTree()
        {
            yield return this;
            foreach (Transform child in _transform.children.ToArray())
                foreach (GameObject go in child.gameObject.AllInTree()) yield return go;
        }
    }
}
