/*
 * A loading layer that, on start, adds a LoadingComp to its panelLoading child and hands that
 * component the mask object, slider and tip text found beneath it. Progress display is left to
 * LoadingComp.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class LayerLoading : UIPanel
    {
        private Timer _loadingTimer;

        public LayerLoading()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/";
            prefab_name = "LayerLoading";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            var go = gameObject.transform.Find("panelLoading").gameObject;
            var comp = go.AddComponent<LoadingComp>();
            // These paths are relative to panelLoading, not to the layer root, so the slider and
            // tip are both looked up under panelMask.
            comp.maskPanel = FindObject(go, "panelMask");
            comp.uiSlider = FindComponent<Slider>(go, "panelMask/Slider");
            comp.uiTextTip = FindComponent<Text>(go, "panelMask/tip");
        }

        public virtual void OnInit()
        {
        }
    }
}
