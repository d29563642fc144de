/*
 * A popup layer that moves itself to just after u_bottom on start and plays the nine-face tween on
 * every panel created through it. The one exception is a panel whose GameObject is named UINotice.
 * Both CreatePanel overloads apply the same rule after the base class has built the panel.
 */
using System;

namespace Tornevex
{
    public class LayerPop : UIPanel
    {
        public LayerPop()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/";
            prefab_name = "LayerPop";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            var bottomPanel = gameObject.transform.parent.transform.Find("u_bottom");
            // If the parent has no u_bottom child, the layer keeps its current sibling position
            // instead of being reordered.
            if (bottomPanel == null)
                return;
            var subLocalIndex = bottomPanel.transform.GetSiblingIndex();
            gameObject.transform.SetSiblingIndex(subLocalIndex + 1);
        }

        public virtual void OnInit()
        {
        }

        public override T CreatePanel<T>(params object[] values)
        {
            var panel = base.CreatePanel<T>(values);
            var panelUI = panel as UIPanel;
            // The check uses the created object's name, so a panel named UINotice opens without
            // this tween while every other name gets it.
            if (panelUI.gameObject.name != "UINotice")
            {
                panelUI.Tween(UIAnimName.NINEFACE_TWEEN);
            }
            return panel;
        }

        public override UIPanel CreatePanel(Type pType, params object[] values)
        {
            var panel = base.CreatePanel(pType, values);
            var panelUI = panel;
            if (panelUI.gameObject.name != "UINotice")
            {
                panelUI.Tween(UIAnimName.NINEFACE_TWEEN);
            }
            return panel;
        }
    }
}
