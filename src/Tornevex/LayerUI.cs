/*
 * Loads the "LayerUI" prefab from "UI/Main/" and acts as a layer that creates child panels and
 * plays the OpenLayer tween on each one, except panels whose objects are named "UIDefend" or
 * "UIAltar". The VitualParent variants also give a new panel GlobalVar.LayerMenu as its virtual
 * parent when it has none, then call TopActive. The Push variants then push it onto stack. Generic
 * and Type-based methods follow the same steps.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace Tornevex
{
    public class LayerUI : UIPanel
    {
        #region Overridn Methods

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Main/";
            this.prefab_name = "LayerUI";
        }

        protected override void BindListeners()
        {

        }

        protected override void OnStart()
        {
            // Moves this layer to just after the sibling named "u_bottom" under the same parent,
            // so it draws above it; for example, if "u_bottom" is at index 3, the layer moves to
            // index 4. Without that sibling, the order is unchanged.
            Transform bottom = this.gameObject.transform.parent.transform.Find("u_bottom");
            if (bottom != null)
            {
                var index = bottom.GetSiblingIndex();
                this.gameObject.transform.SetSiblingIndex(index + 1);
            }
        }

        public virtual void OnInit() { }

        public override void OnDestory()
        {
            base.OnDestory();
        }

        #endregion

        #region Public Methods
        public override T CreatePanel<T>(params object[] values)
        {
            T pPanel = base.CreatePanel<T>(values);
            var panel = pPanel as UIPanel;
            // The check goes by the created object's name, so renaming either prefab object would
            // make it tween.
            if(panel.gameObject.name != "UIDefend" && panel.gameObject.name != "UIAltar")
            {
                panel.Tween(TweenSequenceType.OpenLayer);
            }
           
            return pPanel;
        }

        public T CreatePanelVitualParent < T > (params object[] values) where T : UIPanel
        {
            T pPanel = this.CreatePanel<T>(values);
            UIPanel panel = pPanel as UIPanel;
            // A virtual parent that is already set is kept; only a null one falls back to
            // GlobalVar.LayerMenu.
            if (panel.virtualParent == null)
            {
                panel.virtualParent = GlobalVar.LayerMenu;
            }
            TopActive(pPanel);
            return pPanel;
        }

        public T PushPanelVitualParent<T>(params object[] values) where T : UIPanel
        {
            var pPanel = CreatePanelVitualParent<T>(values);

            // The panel is pushed only after it has been created, parented and passed to
            // TopActive.
            stack.Push(pPanel);

            return (pPanel);
        }
        #endregion


        #region Type-based Methods
        public override UIPanel CreatePanel(Type pType, params object[] values)
        {
            UIPanel uIPanel = base.CreatePanel(pType, values);
            var panel = uIPanel as UIPanel;
            // Same name-based exclusion as the generic CreatePanel, so the two paths behave alike.
            if (panel.gameObject.name != "UIDefend" && panel.gameObject.name != "UIAltar")
            {
                panel.Tween(TweenSequenceType.OpenLayer);
            }

            return uIPanel;
        }

        public UIPanel CreatePanelVitualParent(Type pType, params object[] values)
        {
            UIPanel pPanel = this.CreatePanel(pType, values);
            UIPanel panel = pPanel as UIPanel;
            if (panel.virtualParent == null)
            {
                panel.virtualParent = GlobalVar.LayerMenu;
            }
            TopActive(pPanel);
            return pPanel;
        }

        public UIPanel PushPanelVitualParent(Type pType, params object[] values)
        {
            UIPanel pPanel = this.CreatePanelVitualParent(pType, values);

            stack.Push(pPanel);

            return (pPanel);
        }
        #endregion
    }

}
