/*
 * A layer panel loaded from the UI/Main/ prefab folder that, when started, moves itself to sit
 * right after the Panel_boss sibling under the same parent, so it draws above that panel in
 * Unity's sibling order. Both CreatePanel overrides return the base result unchanged.
 */
using System;

namespace Tornevex
{
    public class LayerBattle : UIPanel
    {
        public LayerBattle()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/";
            prefab_name = "LayerBattle";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            var bossPanel = gameObject.transform.parent.transform.Find("Panel_boss");
            var subLocalIndex = bossPanel.transform.GetSiblingIndex();
            // Placing this layer at the boss panel's index plus one puts it directly after that
            // panel: boss at index 3 gives this layer index 4, and later siblings shift up by one.
            gameObject.transform.SetSiblingIndex(subLocalIndex + 1);
        }

        public virtual void OnInit()
        {
        }

        public override T CreatePanel<T>(params object[] values)
        {
            var panel = base.CreatePanel<T>(values);
            return panel;
        }

        public override UIPanel CreatePanel(Type pType, params object[] values)
        {
            var panel = base.CreatePanel(pType, values);
            return panel;
        }

        public override void OnDestory()
        {
        }
    }
}
