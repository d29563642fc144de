/*
 * Defines the abstract base for UI panels. Each panel instantiates its prefab under a parent panel
 * or a UIRoot, binds click and event handlers, and keeps a UIStack of child panels that it creates
 * by reflection and pushes, replaces or pops. Subclasses supply the prefab location, the listener
 * setup and the start logic, which Init calls in a fixed order. Opening and closing can be
 * animated with LeanTween, and the closing animation ends in Destory. Network messages reach a
 * panel through reflection and then pass down through its stack to every child panel.
 */
namespace Tornevex
{
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.EventSystems;
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	/// <summary>
	/// Subclasses need a public parameterless constructor, because CreatePanel builds them with
	/// Activator.CreateInstance. They also need a public OnInit method, which CreatePanel finds by
	/// name.
	/// </summary>
	public abstract class UIPanel
	{
        private bool _activeAllChildren;
        /// <summary>
        /// Write-only property. Assigning the public virtualParent field directly skips the stack
        /// call made here.
        /// </summary>
        public UIPanel VirtualParent
        {
            set
            {
                virtualParent = value;

                // If the new virtual parent does not keep all its children active, this passes its
                // whole stack size with false to its stack's Active.
                if (virtualParent != null && !virtualParent._activeAllChildren)
                {
                    virtualParent.stack.Active( false, virtualParent.stack.Size() );
                }
            }
        }
        public bool ActiveAllChildren 
        {
            get { return _activeAllChildren; }
            // When true, Active(true) is called over the full stack size. When false,
            // Active(false) covers Size() - 1 entries and Active(true) then covers 1, so the two
            // calls differ by one entry.
            set
            {
                _activeAllChildren = value;

                if (_activeAllChildren)
                {
                    stack.Active( true, stack.Size() );
                }
                else
                {
                    stack.Active( false, stack.Size() - 1 );
                    stack.Active( true, 1 );
                }
            }
        } 
        /// <summary>
        /// Filled by InitPrefabPath and passed to GameUtils.LoadObject. When object_name is null,
        /// the instance is named after prefab_name.
        /// </summary>
        protected string prefab_path;
		protected string prefab_name;
		protected string object_name;
        public Type classType;
        public GameObject gameObject;

        /// <summary>
        /// Panel whose stack is also driven by this panel's pushes, pops and closes, besides the
        /// real parent.
        /// </summary>
        public UIPanel virtualParent;
        public UIStack stack;
		/// <summary>
		/// Either a UIPanel or a UIRoot, set by Init. CloseSelfOnly uses it to find the stack this
		/// panel must leave.
		/// </summary>
		private object parent;

        /// <summary>
        /// Values stored in tweenType by Tween. The default of 0 makes TweenDestory destroy the
        /// panel at once with no animation.
        /// </summary>
        public const int TWEEN_TYPE_R_TO_L = 1;
        public const int TWEEN_TYPE_SCALE = 2;
        public const int TWEEN_TYPE_SCALE_NOBG = 3;

        /// <summary>
        /// Remembered by Tween so that TweenDestory plays the matching closing animation.
        /// </summary>
        private int tweenType;

        protected UIPanel()
        {
            stack = new UIStack();
        }

		/// <summary>
		/// Called by CreatePanel through reflection, with the creating panel as parent.
		/// </summary>
		public virtual void Init(object parent)
		{
            this.parent = parent;
            // Runs first so that prefab_path and prefab_name are set before they are read below.
            InitPrefabPath();
			// A subclass that already assigned gameObject skips loading and parenting entirely.
			if (gameObject == null)
			{
				if (prefab_path != null && prefab_name != null)
				{
					UnityEngine.Object go = GameUtils.LoadObject(prefab_path, prefab_name);
					if (go != null)
					{
						gameObject = UnityEngine.Object.Instantiate (go) as GameObject;
						gameObject.name = object_name != null ? object_name : prefab_name;
						if (parent != null){
							if (parent is UIPanel){
								UIPanel panel = (UIPanel)parent;
								// worldPositionStays is false, so the prefab keeps its authored
								// local layout under the new parent.
								gameObject.transform.SetParent (panel.gameObject.transform, false);
							} else if (parent is UIRoot){
								UIRoot root = (UIRoot)parent;
								gameObject.transform.SetParent (root.rootGameObject.transform, false);
							}
						}
						// Reset after parenting so the panel sits at the parent's origin whatever
						// the prefab's saved position was.
						gameObject.transform.localPosition = new Vector3 (0, 0, 0);
					} else {
						Debuger.LogError ("UI Error: " + this.GetType().Name + " did not init prefab_path or prefab_name");
					}
				} else {
					Debuger.LogError("UI Error: " + this.GetType().Name + " did not init prefab_path or prefab_name");
				}
			}

			// Listeners are bound and language text applied before OnStart, so OnStart sees a
			// fully wired object.
			BindListeners ();
            Singleton<LangData>.Instance.ApplyLang(gameObject.transform);
			OnStart ();
		}

        public void SetParent(Transform parent)
        {
            gameObject.transform.SetParent( parent, false );
        }

        public void SetName(string name) { 
            gameObject.name = name;
        }

        /// <summary>
        /// Transform.Find takes a direct child name or a '/' separated path, not a recursive
        /// search. A miss only logs a warning.
        /// </summary>
        public void BindListener(string name, Action<BaseEventData> handler, EventTriggerType triggerType = EventTriggerType.PointerClick)
		{
			Transform t = gameObject.transform.Find (name);
			if (t != null) {
				this.BindListener (t, handler, triggerType);
			} else {
				Debuger.LogWarning ("UI Error: " + this.GetType().Name + " BindListener did not found the GameObject with the name '" + name + "'");
			}
		}
			
		/// <summary>
		/// The triggers list is replaced by a new one, which drops any entries already on the
		/// EventTrigger. Each call therefore leaves exactly one entry on the object. A null
		/// gameObject is ignored.
		/// </summary>
		public static void BindListener(GameObject gameObject, Action<BaseEventData> handler, EventTriggerType triggerType) 
		{
			if (gameObject != null) {
				GameUtils.AddRaycastTarget (gameObject);

				EventTrigger eventTrigger = gameObject.GetComponent<EventTrigger> ();
				if (eventTrigger == null) {
					eventTrigger = gameObject.AddComponent<EventTrigger> ();
				}

				eventTrigger.triggers = new List<EventTrigger.Entry>();
				EventTrigger.Entry entry = new EventTrigger.Entry ();
				entry.eventID = triggerType;
				entry.callback = new EventTrigger.TriggerEvent ();
				UnityEngine.Events.UnityAction<BaseEventData> callback = new UnityEngine.Events.UnityAction<BaseEventData>(handler.Invoke);
				entry.callback.AddListener (callback);
				eventTrigger.triggers.Add (entry);
			}
		}

		protected void BindListener(Transform transform, Action<BaseEventData> handler, EventTriggerType triggerType) 
		{
			BindListener (transform.gameObject, handler, triggerType);
		}

		protected static void BindListener(Transform transform, Action handler) 
		{
			BindListener (transform.gameObject, handler);
		}

		protected void BindListener(string name, Action handler)
		{
			Transform t = gameObject.transform.Find (name);
			if (t != null) {
				BindListener (t, handler);
			} else {
				Debuger.LogWarning ("UI Error: " + this.GetType().Name + " BindListener did not found the GameObject with the name '" + name + "'");
			}
		}

		/// <summary>
		/// A Button is used when present, even if a Toggle is also attached. A bare object gets a
		/// new Button with no visual transition. RemoveAllListeners drops earlier runtime
		/// listeners, so binding again replaces the handler rather than adding a second one. On a
		/// Toggle, the handler fires on every value change, whether on or off, and the bool is
		/// ignored.
		/// </summary>
		public static void BindListener(GameObject gameObject, Action handler)
		{
			if (gameObject == null) {
				return;
			}
			GameUtils.AddRaycastTarget (gameObject);
			Button button = gameObject.GetComponent<Button> ();
			Toggle toggle = gameObject.GetComponent<Toggle> ();
			if (button == null && toggle == null) {
				button = gameObject.AddComponent<Button> ();
				button.transition = Selectable.Transition.None;
			}
			if (button != null) {
				button.onClick.RemoveAllListeners ();
				button.onClick.AddListener (delegate {
					handler();
				});
			} else {
				toggle.onValueChanged.RemoveAllListeners ();
				toggle.onValueChanged.AddListener (delegate (bool data) {
					handler();
				});
			}
		}



        /// <summary>
        /// The order matters. Tweens on the object are cancelled first, and OnDestory runs while
        /// gameObject still exists. Only after that is the stack cleared and the object destroyed.
        /// </summary>
        public virtual void Destory()
        {
			LeanTween.cancel (gameObject);
            OnDestory();
			stack.Clear();
			GameUtils.Destroy (gameObject);
        }

        public virtual void CloseBeforeTween()
        {
            
        }

        public virtual void OnDestory()
        {

        }

        /// <summary>
        /// The method is looked up among public methods by name and invoked with packet.Data as its
        /// single argument, so a handler must take exactly one compatible parameter. When no method
        /// matches, the call is skipped and the message is still forwarded. The forwarding goes
        /// depth-first down every panel in the stack.
        /// </summary>
        public void OnReceiveMessage(NetPacket packet, string method_name)
        {
			MethodInfo method = this.GetType ().GetMethod (method_name);
			if (method != null) {
				method.Invoke (this, new object[1] { packet.Data });
			}

			//继续通知所有自己管理的Panel
			int size = stack.Size();
			for (int i = 0; i < size; i++) {
				UIPanel panel = stack.Get (i);
				if (panel != null) {
					panel.OnReceiveMessage (packet, method_name);
				}
			}
        }

        /// <summary>
        /// Does nothing when gameObject is already gone. Values of tweenType other than 0 to 3 play
        /// no animation and do not destroy the panel.
        /// </summary>
        public void TweenDestory()
        {
            if (gameObject == null)
            {
                return;
            }
            CloseBeforeTween();

            if (tweenType == TWEEN_TYPE_R_TO_L)
            {
                // Moves 640 units right in world space. For example, a panel at x = 100 ends at x
                // = 740 after 0.5 s with an ease-in-back, and then Destory runs.
                Vector3 pos = gameObject.transform.position + new Vector3(640, 0, 0);

                Image image = gameObject.GetComponent<Image>();

                // A transparent raycast target is placed after the other children, so it receives
                // pointer raycasts while the panel animates out. It is destroyed with the panel.
                GameObject go = new GameObject("_bgtmp_up");
                Image tmpImage = go.AddComponent<Image>();
                tmpImage.color = new Color(1, 1, 1, 0);
                tmpImage.raycastTarget = true;
                tmpImage.rectTransform.sizeDelta = new Vector2(640, 1280);
                tmpImage.rectTransform.SetParent(gameObject.transform, false);
                tmpImage.rectTransform.SetSiblingIndex(3000);

                if (image != null)
                {
                    // Hides the panel's own background colour at once, so only its children slide
                    // away.
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
                }

                LeanTween.move(gameObject, pos, 0.5f).setEaseInBack().setOnComplete(this.Destory);
            }
            else if (tweenType == TWEEN_TYPE_SCALE)
            {
                CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
                if (canvasGroup == null)
                {
                    canvasGroup = gameObject.AddComponent<CanvasGroup>();
                }
                Vector3 scale = gameObject.transform.localScale;

                Image image = gameObject.GetComponent<Image>();

                GameObject go = new GameObject("_bgtmp_up");
                Image tmpImage = go.AddComponent<Image>();
                tmpImage.color = new Color(1, 1, 1, 0);
                tmpImage.raycastTarget = true;
                tmpImage.rectTransform.sizeDelta = new Vector2(640, 1280);
                tmpImage.rectTransform.SetParent(gameObject.transform, false);
                tmpImage.rectTransform.SetSiblingIndex(3000);

                if (image != null)
                {
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
                }
                // The fade (0.25 s) runs alongside the two-step scale (0.1 s + 0.2 s). With a
                // local scale of 1, the panel grows to 1.05 and then shrinks to 0.75, and Destory
                // fires after the second step.
                LeanTween.alphaCanvas(canvasGroup, 0, 0.25f).setEaseInOutSine();
                LTSeq seq = LeanTween.sequence(true);
                seq.append(LeanTween.scale(gameObject, scale * 1.05f, 0.1f));
                seq.append(LeanTween.scale(gameObject, scale * 0.75f, 0.2f).setOnComplete(this.Destory));
            }
            else if (tweenType == TWEEN_TYPE_SCALE_NOBG)
            {
                CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
                if (canvasGroup == null)
                {
                    canvasGroup = gameObject.AddComponent<CanvasGroup>();
                }
                Vector3 scale = gameObject.transform.localScale;

                LeanTween.alphaCanvas(canvasGroup, 0, 0.25f).setEaseInOutSine();
                LTSeq seq = LeanTween.sequence(true);
                seq.append(LeanTween.scale(gameObject, scale * 1.05f, 0.1f));
                seq.append(LeanTween.scale(gameObject, scale * 0.75f, 0.2f).setOnComplete(this.Destory));

            }
            else if (tweenType == 0)
            {
                this.Destory();
            }
        }

		/// <summary>
		/// Must be called after Init, because it reads gameObject. Type 0 or an unknown value is
		/// stored but plays no opening animation.
		/// </summary>
		public virtual void Tween(int type = TWEEN_TYPE_SCALE)
		{
            tweenType = type;
            if (type == TWEEN_TYPE_R_TO_L)
            {
                Vector3 pos = gameObject.transform.position;
                // Starts the panel 320 units to the right. For example, x = 100 becomes 420 and
                // then moves back to 100 over 0.5 s.
                gameObject.transform.position = new Vector3(320 + pos.x, pos.y, pos.z);

                Image image = gameObject.GetComponent<Image>();

                GameObject go = new GameObject("_bgtmp_up");
                Image tmpImage = go.AddComponent<Image>();
                tmpImage.color = new Color(1, 1, 1, 0);
                tmpImage.raycastTarget = true;
                tmpImage.rectTransform.sizeDelta = new Vector2(640, 1280);
                tmpImage.rectTransform.SetParent(gameObject.transform, false);
                tmpImage.rectTransform.SetSiblingIndex(3000);


                // The panel's Image is copied into "_bgtmp_down" at sibling index 0, and the
                // original is made transparent. The background therefore stays in place behind the
                // moving children.
                if (image != null)
                {
                    GameObject goDown = new GameObject("_bgtmp_down");
                    Image tmpImageDown = goDown.AddComponent<Image>();
                    tmpImageDown.sprite = image.sprite;
                    tmpImageDown.color = image.color;
                    tmpImageDown.type = image.type;
                    tmpImageDown.raycastTarget = image.raycastTarget;
                    tmpImageDown.rectTransform.sizeDelta = new Vector2(1280, 1280);
                    tmpImageDown.rectTransform.SetParent(gameObject.transform, false);
                    tmpImageDown.rectTransform.SetSiblingIndex(0);

                    float alpha = image.color.a;
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
                    // The original alpha is handed to the completion callback so that
                    // TweenCompleteAlpha can restore it.
                    LeanTween.move(gameObject, pos, 0.5f).setEaseOutBack().setOnComplete(this.TweenCompleteAlpha, alpha);
                }
                else
                {
                    LeanTween.move(gameObject, pos, 0.5f).setEaseOutBack().setOnComplete(this.TweenComplete);
                }
            }
            else if (type == TWEEN_TYPE_SCALE)
            {
                Vector3 scale = gameObject.transform.localScale;
                // Starts at 75% of the current scale and grows back. For example, 1 becomes 0.75
                // and returns to 1 over 0.35 s.
                gameObject.transform.localScale = scale * 0.75f;

                Image image = gameObject.GetComponent<Image>();

                GameObject go = new GameObject("_bgtmp_up");
                Image tmpImage = go.AddComponent<Image>();
                tmpImage.color = new Color(1, 1, 1, 0);
                tmpImage.raycastTarget = true;
                tmpImage.rectTransform.sizeDelta = new Vector2(640, 1280);
                tmpImage.rectTransform.SetParent(gameObject.transform, false);
                tmpImage.rectTransform.SetSiblingIndex(3000);

                if (image != null)
                {
                    GameObject goDown = new GameObject("_bgtmp_down");
                    Image tmpImageDown = goDown.AddComponent<Image>();
                    tmpImageDown.sprite = image.sprite;
                    tmpImageDown.color = image.color;
                    tmpImageDown.type = image.type;
                    tmpImageDown.raycastTarget = image.raycastTarget;
                    // Twice the height of the R_TO_L copy.
                    tmpImageDown.rectTransform.sizeDelta = new Vector2(1280, 1280 * 2);
                    tmpImageDown.rectTransform.SetParent(gameObject.transform, false);
                    tmpImageDown.rectTransform.SetSiblingIndex(0);

                    float alpha = image.color.a;
                    image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
                    LeanTween.scale(gameObject, scale, 0.35f).setEaseOutBack().setOnComplete(this.TweenCompleteAlpha, alpha);
                }
                else
                {
                    LeanTween.scale(gameObject, scale, 0.35f).setEaseOutBack().setOnComplete(this.TweenComplete);
                }
            }
            else if (type == TWEEN_TYPE_SCALE_NOBG)
            {
                Vector3 scale = gameObject.transform.localScale;
                gameObject.transform.localScale = scale * 0.75f;
                
                LeanTween.scale(gameObject, scale, 0.35f).setEaseOutBack().setOnComplete(this.TweenComplete);
            }
           
		}

        /// <summary>
        /// Restores the alpha saved in Tween and then removes the temporary objects.
        /// </summary>
        private void TweenCompleteAlpha(object alpha)
        {
            Image image = gameObject.GetComponent<Image>();
            if (image != null)
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, (float)alpha);
            }
            TweenComplete();
        }

        /// <summary>
        /// Looks up both temporary objects by name as direct children and destroys each one it
        /// finds.
        /// </summary>
        private void TweenComplete()
        {
            GameObject goDown = this.FindObject("_bgtmp_down");
            if (goDown != null)
            {
                GameUtils.Destroy(goDown);
            }
            GameObject goUp = this.FindObject("_bgtmp_up");
            if (goUp != null)
            {
                GameUtils.Destroy(goUp);
            }
        }

        /// <summary>
        /// Init receives this panel as parent, so the new panel's object is placed under this
        /// panel's gameObject. OnInit is then invoked with values as its argument array, so the
        /// count and types must match OnInit's parameters. The panel is not pushed here.
        /// </summary>
        public virtual T CreatePanel<T>(params object[] values)
		{

            T panel = (T)System.Activator.CreateInstance(typeof(T));

            Type type = panel.GetType();

            MethodInfo method = type.GetMethod("Init");


            method.Invoke(panel, new object[] { this });

            method = type.GetMethod("OnInit");
            method.Invoke(panel, values);
            return panel;
        }

		/// <summary>
		/// TopActive runs before Push, so its stack call acts on the stack as it was before the new
		/// panel.
		/// </summary>
		private T PushPanelTopActive<T>(params object[] values)
		{
			T panel = this.CreatePanel<T>(values);
            this.TopActive( panel );
            stack.Push(panel);
			
			return panel;
		}

        /// <summary>
        /// Generic twin of TopActive(UIPanel). T must be a UIPanel, or p is null and the
        /// virtualParent check cannot run.
        /// </summary>
        public T TopActive<T>( T panel )
        {
            if ( !_activeAllChildren )
            {
                stack.Active( false, 1 );       
            }

            UIPanel p = panel as UIPanel;
            // When the new panel has a virtual parent that does not keep all children active,
            // Active(false) is called over that parent's whole stack.
            if ( p.virtualParent != null && !p.virtualParent._activeAllChildren )
            {
                p.virtualParent.stack.Active( false, p.virtualParent.stack.Size() );
            }

            return panel;
        }

		public T PushPanel<T>(params object[] values)
		{
			return this.PushPanelTopActive<T>(values);
		}	
				
		/// <summary>
		/// The popped panels start their closing animations while the new panel is created, so the
		/// two can overlap on screen.
		/// </summary>
		public T PushPanelToRoot<T>(params object[] values)
		{
            this.PopAllPanel();
            return this.PushPanel<T>( values );
		}


		/// <summary>
		/// The old top is popped and tweened out before the push. Unlike PopPanel, this path makes
		/// no call on the popped panel's virtualParent stack.
		/// </summary>
		public T ReplacePanel<T>(params object[] values)
		{
			UIPanel topPanel = stack.Pop();
            if (topPanel != null)
            {
				topPanel.TweenDestory();

			}
			return this.PushPanel<T>(values);
		}

		public void PopPanel<T>()
		{
			int index = stack.GetIndex<T>();
			if (index != -1) 
			{
				// Pops Size - index panels. For example, Size 5 and index 2 give 3 pops. An index
				// of -1 (not found) pops nothing.
				int times = stack.Size() - index;
				this.PopPanel(times);
			}
		}


        /// <summary>
        /// Non-generic form of CreatePanel&lt;T&gt; for a runtime Type. It returns null when pType
        /// is not a UIPanel.
        /// </summary>
        public virtual UIPanel CreatePanel(Type pType, params object[] values)
        {

            object panel = System.Activator.CreateInstance(pType);
            Type type = panel.GetType();

            MethodInfo method = type.GetMethod("Init");
            method.Invoke(panel, new object[] { this });

            method = type.GetMethod("OnInit");
            method.Invoke(panel, values);

            return panel as UIPanel;
        }

        private UIPanel PushPanelTopActive(Type pType, params object[] values)
        {
            UIPanel panel = this.CreatePanel(pType, values);
            this.TopActive(panel);
            stack.Push(panel);

            return panel;
        }

        /// <summary>
        /// Same steps as TopActive&lt;T&gt;, for callers that hold a UIPanel rather than a type
        /// parameter.
        /// </summary>
        public UIPanel TopActive(UIPanel panel)
        {
            if (!_activeAllChildren)
            {
                stack.Active( false, 1 );
            }

            UIPanel p = panel as UIPanel;
            if (p.virtualParent != null && !p.virtualParent._activeAllChildren)
            {
                p.virtualParent.stack.Active( false, p.virtualParent.stack.Size() );
            }

            return panel;
        }

        public UIPanel PushPanel(Type pType, params object[] values)
        {
            return this.PushPanelTopActive(pType, values);
        }

        public UIPanel PushPanelToRoot(Type pType, params object[] values)
        {

            this.PopAllPanel();
            return this.PushPanel(pType, values);
        }


        public UIPanel ReplacePanel(Type pType, params object[] values)
        {
            UIPanel topPanel = stack.Pop();
            if (topPanel != null)
            {
                topPanel.TweenDestory();
            }
            return this.PushPanel(pType, values);
        }

        /// <summary>
        /// Type-based form of PopPanel&lt;T&gt;, using the same Size - index count.
        /// </summary>
        public void PopPanel(Type pType)
        {
            int index = stack.GetIndex(pType);
            if (index != -1)
            {
                int times = stack.Size() - index;
                this.PopPanel(times);
            }
        }

		protected abstract void OnStart();
		protected abstract void InitPrefabPath();
		protected abstract void BindListeners();

        /// <summary>
        /// Delegates unchanged to CloseSelfOnly.
        /// </summary>
        public void CloseSelf()
        {
            this.CloseSelfOnly();
        }

        /// <summary>
        /// A panel with a null parent is left in place. A UIPanel parent gets the panel removed
        /// from its stack, and Active(true, 1) is called on that stack and on the virtual parent's
        /// stack. A UIRoot parent only removes the panel. For a parent of any other type, the panel
        /// is tweened out without leaving a stack.
        /// </summary>
        public void CloseSelfOnly()
        {
            if (parent != null)
            {

                if (parent is UIPanel){
                    UIPanel panel = (UIPanel)parent;
                    panel.stack.RemovePanel(this);
                    panel.stack.Active( true, 1 );
                    if ( virtualParent != null )
                    {
                        virtualParent.stack.Active( true, 1 );
                    }
                }
                else if (parent is UIRoot){
                    UIRoot root = (UIRoot)parent;
                    root.stack.RemovePanel(this);
                }

                TweenDestory();
            }

        }

        /// <summary>
        /// Each popped panel calls Active(true, 1) on its virtual parent's stack and is tweened
        /// out. A Pop that returns null still uses up one of the times. Active(true, 1) runs once
        /// at the end, even when times is zero or negative.
        /// </summary>
        public void PopPanel( int times )
		{
			for( ; times > 0; times --)
			{
				UIPanel topPanel = stack.Pop();
                if (topPanel != null)
                {
                    if ( topPanel.virtualParent != null )
                    {
                        topPanel.virtualParent.stack.Active( true, 1 );
                    }

                    topPanel.TweenDestory();
				}
			}
            stack.Active(true, 1);
		}

		public void PopAllPanel()
		{
			// Size is read once, so every panel present at the call is popped.
			PopPanel(stack.Size());
		}


		/// <summary>
		/// Returns null, rather than throwing, for a null transform or a missing child.
		/// </summary>
		public static GameObject FindObject(Transform t, string name) {
			if (t == null) {
				return null;
			}
			Transform target = t.Find (name);
			if (target == null) {
				return null;
			}
			return target.gameObject;
		}

		public static GameObject FindObject(GameObject o, string name) {
			if (o == null) {
				return null;
			}
			return UIPanel.FindObject (o.transform, name);
		}

		public GameObject FindObject(string name)
		{
			return UIPanel.FindObject (this.gameObject, name);
		}


		/// <summary>
		/// Unlike the GameObject overload, this does not check the result of Find before calling
		/// GetComponent.
		/// </summary>
		public static T FindComponent<T> (Transform t, string name) {
			return t.Find (name).GetComponent<T> ();
		}

		/// <summary>
		/// Returns default(T) when the object or the child is missing.
		/// </summary>
		public static T FindComponent<T> (GameObject o, string name) {
			GameObject target = UIPanel.FindObject (o, name);
			if (target == null) {
				return default(T);
			}
			return target.GetComponent<T> ();
		}

		public T FindComponent<T>(string name)
		{
			return UIPanel.FindComponent<T> (this.gameObject, name);
		}

		/// <summary>
		/// Uses value.ToString(), so any object can be shown. The lookup goes through the unchecked
		/// Transform overload of FindComponent.
		/// </summary>
		public static void SetTextValue(Transform t, string name, object value){
			UIPanel.FindComponent<Text> (t, name).text = value.ToString ();
		}

		public static void SetTextValue(GameObject o, string name, object value){
            UIPanel.SetTextValue(o.transform, name, value);
		}

		public void SetTextValue(string name, object value)
		{
            UIPanel.SetTextValue(this.gameObject.transform, name, value);
		}

		public void SetImage(string name, string spritePath)
		{
			UIPanel.SetImage (this.gameObject, name, spritePath);
		}

		/// <summary>
		/// When LoadSprite returns null, the current sprite is left unchanged.
		/// </summary>
		public static void SetImage(GameObject o, string name, string spritePath){
			Sprite sprite = GameUtils.LoadSprite (spritePath);
			if (sprite != null) {
				UIPanel.FindComponent<Image>(o, name).sprite = sprite;
			}
		}

	}
}
