/*
 * A system layer that reorders itself to sit after u_bottom when that node exists. It animates
 * each panel it creates with the nine-face tween unless the panel's GameObject is named UINotice.
 * It applies the same rule whether the panel is requested by generic type or by a Type object.
 */
using System;

namespace Tornevex
{
    public class LayerSys : UIPanel
    {
        public LayerSys()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/";
            prefab_name = "LayerSys";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            var sysPanel = gameObject.transform.parent.transform.Find("u_bottom");
            // A missing u_bottom sibling leaves the layer where it was created rather than failing
            // on the index lookup.
            if (sysPanel == null)
                return;

            var index = sysPanel.transform.GetSiblingIndex();
            gameObject.transform.SetSiblingIndex(index + 1);
        }

        public virtual void OnInit()
        {
        }

        public override T CreatePanel<T>(params object[] values)
        {
            var panel = base.CreatePanel<T>(values);
            var panelUI = panel as UIPanel;
            // The panel is cast to UIPanel because only that type exposes the gameObject name and
            // the Tween call used here.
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
