using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    // 加载(下载资源)界面的文字, 在配置表之前就要用: Resources 里 loading/lang/lang_{语言} 的 json
    public class UILoadingLang
    {
        [Serializable]
        public class UILoadingLangValues
        {
            public UILoadingLangValue[] datas;
        }

        [Serializable]
        public class UILoadingLangValue
        {
            public string key;
            public string value;
        }

        private static Dictionary<string, UILoadingLangValue> _langs;

        public static UILoadingLangValue Get(string key)
        {
            if (_langs == null)
            {
                _langs = new Dictionary<string, UILoadingLangValue>();
                TextAsset asset = Resources.Load<TextAsset>("loading/lang/lang_" + GameUtils.GetLang());
                if (asset != null)
                {
                    foreach (UILoadingLangValue data in JsonUtility.FromJson<UILoadingLangValues>(asset.text).datas)
                    {
                        _langs[data.key] = data;
                    }
                }
            }
            UILoadingLangValue lang;
            if (!_langs.TryGetValue(key, out lang))
            {
                lang = new UILoadingLangValue { key = key, value = key };
            }
            return lang;
        }
    }
}
