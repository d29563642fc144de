using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    // 场景加载界面: StageLoader 开始加载(0)时显示遮罩和随机提示, 进度条跟随加载进度, 完成(1)时隐藏
    public class LoadingComp : MonoBehaviour
    {
        public GameObject maskPanel;
        public Slider uiSlider;
        public Text uiTextTip;

        private bool _isLoading;

        protected virtual void Awake()
        {
            StageLoader.GetInstance().Action_OtherLoading = OnLoading;
        }

        void Start()
        {
            maskPanel.SetActive(_isLoading);
        }

        void Update()
        {
            if (_isLoading)
            {
                uiSlider.value = StageLoader.GetInstance().LoadPercent;
            }
        }

        protected void OnLoading(int status)
        {
            _isLoading = status == 0;
            maskPanel.SetActive(_isLoading);
            if (_isLoading)
            {
                uiSlider.value = 0;
                uiTextTip.text = GetRandomTip();
            }
        }

        private string GetRandomTip()
        {
            List<object> ids = new List<object>(LoadingTip_info.GetAll().Keys);
            if (ids.Count == 0)
            {
                return string.Empty;
            }
            object id = ids[Random.Range(0, ids.Count)];
            return Singleton<LangData>.Instance.Get("loading_tip_info_desc_" + id);
        }
    }
}
