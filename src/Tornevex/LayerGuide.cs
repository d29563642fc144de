/*
 * A guide layer loaded as UI/Main/LayerGuide that, on start, reorders itself to the slot right
 * after the u_bottom sibling under its parent, so it renders above that node and below any later
 * siblings.
 */
namespace Tornevex
{
    public class LayerGuide : UIPanel
    {
        public LayerGuide()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/";
            prefab_name = "LayerGuide";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            var obj = gameObject.transform.parent.transform.Find("u_bottom");
            var index = obj.transform.GetSiblingIndex();
            gameObject.transform.SetSiblingIndex(index + 1);
        }

        public virtual void OnInit()
        {
        }
    }
}
