/*
 * A floating text tip that waits for a delay set by its index, rises 200 units over one second,
 * then closes itself. The tween's start callback shows the tip and its complete callback closes
 * it.
 */
using UnityEngine;
using XLua;
using UnityEngine.UI;



namespace Tornevex
{
    public class UIFloatItemTip: UIPanel
    {
        private int index = 0;
        private int total = 0;
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Common/";
            prefab_name = "UIFloatItemTip";
        }
        protected override void BindListeners()
        {
        }
        protected override void OnStart()
        {
        }
        public virtual void OnInit(string tip,int index = 0)
        {
            Debuger.Log("[UIFloatItemTip OnInit]");
            // The tip stays hidden until its delayed tween starts, so stacked tips appear one
            // after another.
            gameObject.SetActive(false);
            gameObject.transform.Find("Text_Num").GetComponent<Text>().text = tip ;
            
            this.index = index;
            floatAni();
        }

        /// <summary>
        /// This override is left empty, so the only motion comes from floatAni.
        /// </summary>
        public override void Tween(int type = 2)
        {
        }

        private void floatAni()
        {
            Vector3 currenPos = gameObject.transform.position;
            // The delay is index times 0.3 s; e.g. index 2 starts after 0.6 s.
            LeanTween.move(gameObject, new Vector3(currenPos.x, currenPos.y + 200, currenPos.z), 1f)
                .setOnStart(start).setEase(LeanTweenType.easeInOutSine).setOnComplete(close).setDelay(index * 0.3f);
        }

        private void start()
        {
            gameObject.SetActive(true);
        }

        private void close()
        {
            CloseSelfOnly();
        }
    }
}
