/*
 * Keeps one static key-to-text table loaded from a JSON TextAsset and uses it to translate strings
 * and whole UI hierarchies. Prefab labels hold keys with a leading "@", and any text not found
 * stays as it is. SetLang must therefore run before prefabs are instantiated, or their labels stay
 * untranslated.
 */
using UnityEngine;//加入引用
using System.Collections.Generic;//加入引用
using UnityEngine.UI;

namespace Lorvoto
{
    public class LorvotoLang
    {

        /// <summary>
        /// Shared by all callers; SetLang replaces its entire contents.
        /// </summary>
        static Dictionary<string, string> langs = new Dictionary<string, string>();

        [System.Serializable]
        public class LorvotoLangValues
        {
            /// <summary>
            /// Wrapper needed because JsonUtility reads only a top-level object. The expected shape
            /// is {"datas":[{"key":"...","value":"..."}]}.
            /// </summary>
            public LorvotoLangValue[] datas;
        }
        [System.Serializable]
        public class LorvotoLangValue
        {
            public string key;
            public string value;
        }

        /// <summary>
        /// Recurses depth first through every child, including inactive ones, rewriting each Text
        /// in place.
        /// </summary>
        public static void ApplyLang(Transform transform)
        {
            Text text = transform.GetComponent<Text>();
            if (text != null && text.text != null)
            {
                text.text = Lang(text.text);
            }
            foreach (Transform ts in transform)
            {
                ApplyLang(ts);
            }
        }

        public static string Lang(string key)
        {
            string k = key;
            if (k.StartsWith("@")) { k = k.Substring(1); }
            if (langs.ContainsKey(k))
            {
                return langs[k];
            }
            return key;
        }

        /// <summary>
        /// The translated text is used as a string.Format pattern, so {0} in it takes values[0].
        /// </summary>
        public static string Lang(string key, params object[] values)
        {
            string v = Lang(key);
            v = string.Format(v, values);
            return v;
        }

        /// <summary>
        /// The file must exist under Resources. A duplicate key makes Dictionary.Add throw partway
        /// through, leaving the table partly filled.
        /// </summary>
        public static void SetLang(string file)
        {
            langs.Clear();

            TextAsset langAsset = Resources.Load<TextAsset>(file);
            LorvotoLangValues datas = JsonUtility.FromJson<LorvotoLangValues>(langAsset.text);
            foreach (LorvotoLangValue data in datas.datas)
            {
                langs.Add(data.key, data.value);
            }
        }
    }
}
