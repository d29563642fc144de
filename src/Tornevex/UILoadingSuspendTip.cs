using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    /// <summary>
    /// 加载首页的时等待提示
    /// </summary>
    public class UILoadingSuspendTip : UIPanel
    {
        private Action _callback;
        private Text _content_text;
        private Text _reconnect_text;

        public UILoadingSuspendTip() : base()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "loading/UI/Loading/";
            prefab_name = "UILoadingSuspendTip";
        }

        protected override void BindListeners()
        {
            this.BindListener("Button", OnButton, EventTriggerType.PointerClick);
        }

        public void OnButton(BaseEventData eventData)
        {
            CloseSelf();
        }

        public void OnInit(Action callback, int tipType)
        {
            _callback = callback;
            _content_text = this.FindComponent<Text>("Text");
            _reconnect_text = this.FindComponent<Text>("Button/Text");
            if (tipType == 1)
            {
                _content_text.text = UILoadingLang.Get("download_content").value;
                _reconnect_text.text = UILoadingLang.Get("download_button").value;
            }
            else if (tipType == 2)
            {
                long l = AssetManager.Instance.GetDownloadLength();
                double d = l / 1024.0 / 1024.0;
                string s = string.Empty;
                if (d > 1)
                {
                    s = string.Empty + d.ToString("F") + "m";
                }
                else
                {
                    s = string.Empty + (l / 1024) + "k";
                }
                _content_text.text = string.Format(UILoadingLang.Get("update_content").value, s);
                _reconnect_text.text = UILoadingLang.Get("update_button").value;
            }
            Tween(3);
        }

        protected override void OnStart()
        {
        }

        public override void Destory()
        {
            base.Destory();
            if (_callback != null)
            {
                _callback();
            }
        }
    }
}
