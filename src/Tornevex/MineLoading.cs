/*
 * Loading panel with no controls of its own. OnStart hooks the end callback of the AnimationComp
 * on the CloudLoading_left child, so the panel closes itself when that animation finishes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class MineLoading : UIPanel
    {

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Mine/";
            this.prefab_name = "MineLoading";
        }

        //绑定监听事件
        protected override void BindListeners()
        {
        }

        protected override void OnStart()
        {
            Debuger.Log("[MineLoading] OnStart");
            var animaComp = this.gameObject.transform.Find("CloudLoading_left").gameObject.GetComponent<AnimationComp>();
            animaComp.EndCallBack = OnBtnClose;
        }

        /// <summary>
        /// Only logs; the panel takes no data.
        /// </summary>
        public virtual void OnInit()
        {
            Debuger.Log("[MineLoading OnInit]");
        }

        private void OnBtnClose()
        {
            this.CloseSelf();
        }
    }
}
