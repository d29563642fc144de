/*
 * Base MonoBehaviour for a UI screen. On Start it registers itself as GlobalVar.CurrentRoot, asks
 * the subclass for the prefab location, and instantiates that prefab as rootGameObject unless one
 * is already assigned; it then lets the subclass bind listeners and finish setup before language
 * data is applied. Panels are built by reflection, handed this root through Init, and kept in a
 * UIStack, and the push, replace and pop operations destroy every panel they remove. Network
 * messages are routed by method name, first to this root and then to each stacked panel from
 * bottom to top.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Reflection;
namespace Tornevex
{
    public abstract class UIRoot : MonoBehaviour
	{
        /// <summary>
        /// Set by InitPrefabPath; Start loads a prefab only when both this and prefab_name are
        /// non-null.
        /// </summary>
        protected string prefab_path;
        protected string prefab_name;

        /// <summary>
        /// Index 0 is the bottom panel and the last item is the top.
        /// </summary>
        public UIStack stack;
        /// <summary>
        /// If this is already assigned when Start runs, no prefab is loaded and this object is used
        /// as is.
        /// </summary>
        public UnityEngine.GameObject rootGameObject;

        protected UIRoot()
        {
            // Created here rather than in Start, so panels can be pushed even before Start has
            // run.
            stack = new UIStack();
        }

#region life
        // Use this for initialization
        void Start()
        {
            // for c#
            GlobalVar.CurrentRoot = this;
            // must init the prefab_path here
            InitPrefabPath();

            if (rootGameObject == null)
            {
                if (prefab_path != null && prefab_name != null)
                {
                    UnityEngine.Object pObject = GameUtils.LoadObject(prefab_path, prefab_name);
                    if (pObject != null)
                    {
                        // The clone is renamed "UIRoot" and its local position is reset to the
                        // origin.
                        rootGameObject = UnityEngine.Object.Instantiate(pObject) as UnityEngine.GameObject;
                        rootGameObject.name = "UIRoot";
                        rootGameObject.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    else
                    {
                        Debuger.LogError("UI Error: " + GetType().Name + " did not init prefab_path or prefab_name");
                    }
                }
                else
                {
                    Debuger.LogError("UI Error: " + GetType().Name + " did not init prefab_path or prefab_name");
                }

            }

            // BindListeners runs only after the prefab exists, because the name-based BindListener
            // searches under rootGameObject; OnStart follows once listeners are in place.
            BindListeners();
            OnStart();

            // Runs after OnStart, so anything OnStart placed under rootGameObject is part of the
            // transform tree handed to ApplyLang.
            Singleton<LangData>.Instance.ApplyLang(rootGameObject.transform);
        }
        #endregion

        /// <summary>
        /// Looks up a public method with the given name on the concrete type and calls it with
        /// packet.Data as its only argument; if there is no such method, the root is skipped but
        /// the panels still get the message. Count is read once, so a panel popped during dispatch
        /// makes Get return null and is skipped, while a panel pushed during dispatch is not
        /// reached.
        /// </summary>
        public void OnReceiveMessage(NetPacket packet, string methoName)
        {
            MethodInfo method = GetType().GetMethod(methoName);
            if (method != null)
            {
                method.Invoke(this, new object[] { packet.Data });
            }

            int count = stack.Size();
            for (int i = 0; i < count; ++i)
            {
                UIPanel panel = stack.Get(i);
                if (panel != null)
                {
                    panel.OnReceiveMessage(packet, methoName);
                }
            }
        }

        #region listener
        protected void BindListener(string name, Action<BaseEventData> handler, EventTriggerType triggerType)
        {
            // Transform.Find searches relative to rootGameObject, so a name containing '/' is
            // treated as a child path.
            Transform pButton = rootGameObject.transform.Find(name);
            if (pButton != null)
            {
                BindListener(pButton, handler, triggerType);
            }
            else
            {
                Debuger.LogWarning("UI Error: " + GetType().Name + " BindListener did not found the GameObject with the name '" + name + "'");
            }
        }

        protected void BindListener(GameObject gameObject, Action<BaseEventData> handler, EventTriggerType triggerType)
        {
            if (gameObject != null)
            {
                // The object is made a raycast target so it can receive pointer events at all.
                GameUtils.AddRaycastTarget(gameObject);

                // An existing EventTrigger is reused so that no second component is added.
                EventTrigger pButtonUpDetecter = gameObject.GetComponent<EventTrigger>();
                if (pButtonUpDetecter == null)
                {
                    pButtonUpDetecter = gameObject.AddComponent<EventTrigger>();
                }

                // Assigning a fresh list drops any entries already on the trigger, so only the
                // handler bound last stays on this object.
                pButtonUpDetecter.triggers = new List<EventTrigger.Entry>();

                EventTrigger.Entry pce = new EventTrigger.Entry();
                pce.eventID = triggerType;

                pce.callback = new EventTrigger.TriggerEvent();
                UnityEngine.Events.UnityAction<BaseEventData> pCall = new UnityEngine.Events.UnityAction<BaseEventData>(handler);
                pce.callback.AddListener(pCall);

                pButtonUpDetecter.triggers.Add(pce);
            }
            else
            {
                Debuger.LogWarning("UI Error: " + GetType().Name + " BindListener did not found the GameObject");
            }
        }

        protected void BindListener(Transform transform, Action<BaseEventData> handler, EventTriggerType triggerType)
        {
            // Forwards to the GameObject overload.
            BindListener(transform.gameObject, handler, triggerType);
        }

        protected void BindListener(GameObject gameObject, Action handler)
        {
            // Forwards to UIPanel's static BindListener for handlers that take no event data.
            UIPanel.BindListener(gameObject, handler);
        }
        #endregion

        #region panel

        /// <summary>
        /// Requires T to have a public parameterless constructor and public Init and OnInit
        /// methods. Init receives this root first; values is then passed as OnInit's full argument
        /// list, so its length and types must match. For example, PushPanel&lt;T&gt;("a", 3) ends
        /// in OnInit("a", 3).
        /// </summary>
        private T CreatePanel<T>(params System.Object[] values)
        {
            T pPanel = System.Activator.CreateInstance<T>();
            Type pType = pPanel.GetType();
            MethodInfo pMethod = pType.GetMethod("Init");
            pMethod.Invoke(pPanel, new object[] { this });

            pMethod = pType.GetMethod("OnInit");
            pMethod.Invoke(pPanel, values);
            return pPanel;
        }

        public T PushPanel<T>(params System.Object[] values)
        {
            var panel = CreatePanel<T>(values);
            // The panel is pushed only after OnInit returns, so it is not yet on the stack while
            // it initializes.
            stack.Push(panel);
            return panel;
        }

        public T PushPanelToRoot<T>(params System.Object[] values)
        {
            // Every existing panel is destroyed before the new one becomes the only entry.
            PopAllPanel();
            return PushPanel<T>(values);
        }

        public T ReplacePanel<T>(params System.Object[] values)
        {
            // On an empty stack Pop returns null, and the call simply pushes.
            UIPanel pPanel = stack.Pop();
            if (pPanel != null)
            {
                pPanel.Destory();
            }
            return PushPanel<T>(values);
        }

        /// <summary>
        /// Pops from the top down through the lowest-index panel of type T. With 5 panels and a
        /// match at index 2, pops = 3, which removes indices 4, 3 and 2. Nothing happens if no
        /// panel matches.
        /// </summary>
        public void PopPanel<T>()
        {
            var index = stack.GetIndex<T>();
            if (index != -1)
            {
                var pops = stack.Size() - index;
                this.PopPanel(pops);
            }
        }

        public void PopPanel(int times)
        {
            // Stops destroying once the stack is empty, because Pop then returns null; a zero or
            // negative count does nothing.
            for (; times > 0; times--)
            {
                UIPanel pPanel = stack.Pop();
                if (pPanel != null)
                {
                    pPanel.Destory();
                }
            }
        }

        public void PopAllPanel()
        {
            // Uses the current size, so every panel is popped and destroyed from the top down.
            PopPanel(stack.Size());
        }

#endregion

        #region nopanel

        /// <summary>
        /// Same steps as the generic CreatePanel, for callers that hold a Type value instead of a
        /// type parameter.
        /// </summary>
        private UIPanel CreatePanel(System.Type pType, params System.Object[] values)
        {
            UIPanel pPanel = System.Activator.CreateInstance(pType) as UIPanel;
            MethodInfo pMethod = pType.GetMethod("Init");
            pMethod.Invoke(pPanel, new object[] { this });

            pMethod = pType.GetMethod("OnInit");
            pMethod.Invoke(pPanel, values);
            return pPanel;
        }

        public UIPanel PushPanel(System.Type pType, params System.Object[] values)
        {
            UIPanel pPanel = CreatePanel(pType, values);
            stack.Push(pPanel);
            return pPanel;
        }

        public UIPanel PushPanelToRoot(System.Type pType, params System.Object[] values)
        {
            // Clears the stack first, as in the generic form.
            PopAllPanel();
            return PushPanel(pType, values);
        }

        public UIPanel ReplacePanel(System.Type pType, params System.Object[] values)
        {
            UIPanel pPanel = stack.Pop();
            if (pPanel != null)
            {
                pPanel.Destory();
            }
            return PushPanel(pType, values);
        }

        public void PopPanel(Type pType)
        {
            // Same top-down popping as PopPanel<T>, using the exact runtime type.
            var index = stack.GetIndex(pType);
            if(index != -1)
            {
                var pops = stack.Size() - index;
                this.PopPanel(pops);
            }
        }


        #endregion

#region abstract interface
        /// <summary>
        /// if you inherit from UIRoot, you must impl this OnStart
        /// </summary>
        protected abstract void OnStart();

        /// <summary>
        /// if you inherit from UIRoot, you must impl this InitPrefabPath
        /// </summary>
        protected abstract void InitPrefabPath();


        /// <summary>
        /// if you inherit from UIRoot, you must impl this BindListeners
        /// </summary>
        protected abstract void BindListeners();


#endregion
    }
}
