/*
 * A menu layer loaded as UI/Main/LayerMenu that, when started, moves itself to the sibling slot
 * right after u_top_bg under its parent, so it draws above that background node.
 */
namespace Tornevex
{
    public class LayerMenu : UIPanel
    {
        public LayerMenu()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/";
            prefab_name = "LayerMenu";
        }

        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            var menuNode = gameObject.transform.parent.transform.Find("u_top_bg");
            var index = menuNode.transform.GetSiblingIndex();
            // With u_top_bg at index 0, this layer becomes index 1.
            gameObject.transform.SetSiblingIndex(index + 1);
        }

        public virtual void OnInit()
        {
        }

        public override void OnDestory()
        {
        }
    }
}
