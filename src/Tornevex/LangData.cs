/*
 * Looks up localized strings in a per-language config table, formats them with arguments, and
 * adjusts UI text for a global font scale. Load must run before any lookup, because Get reads the
 * loaded table through the config manager and returns the key itself when no entry is found.
 * GetServerLang turns strings of the form "@key,arg1,arg2" into formatted lookups. ApplyLang walks
 * a transform hierarchy, swaps "@key" texts for their lookups and, when FONT_SCALE is not 1,
 * divides size tags, font sizes, rect sizes and effect distances by the scale while setting
 * localScale to it.
 */
using UnityEngine;
using System.Text;

namespace Tornevex
{
    public class LangData : Singleton<LangData>
    {
        public void Load()
        {
            string lang = GameUtils.GetLang();
            // For lang "en" this gives "dbc/lang/en_cfg_lang".
            string path = string.Format("dbc/lang/{0}_cfg_lang", lang);
            Singleton<GameConfigManager>.Instance.Load<CfgLang_info>(path, false);
        }

        /// <summary>
        /// The looked-up text, or the key when there is no entry, is the format string, so any
        /// braces in it must be valid placeholders or string.Format throws.
        /// </summary>
        public string Get(string key, params object[] values)
        {
            string str = Get(key);
            str = string.Format(str, values);
            return str;

        }

        public string Get(string key)
        {
            var info = Singleton<GameConfigManager>.Instance.GetConfigByKey<CfgLang_info>(key);
            if (info == null)
            {
                // A missing entry therefore shows on screen as its raw key.
                return key;
            }
            return info.v;
        }


        public string GetServerLang(string serverLang)
        {
            if (!serverLang.StartsWith("@"))
            {
                return serverLang;
            }

            // Substring(1) drops the leading '@' before splitting.
            var args = serverLang.Substring(1).Split(',');

            var key = args[0];
            if (args.Length == 1)
            {
                return Get(key);
            }

            if (args.Length == 2)
            {
                return Get(key, args[1]);
            }

            if (args.Length == 3)
            {
                return Get(key, args[1], args[2]);
            }

            if (args.Length == 4)
            {
                return Get(key, args[1], args[2], args[3]);
            }

            if (args.Length == 5)
            {
                return Get(key, args[1], args[2], args[3], args[4]);
            }

            if (args.Length == 6)
            {
                return Get(key, args[1], args[2], args[3], args[4], args[5]);
            }

            if (args.Length == 7)
            {
                return Get(key, args[1], args[2], args[3], args[4], args[5], args[6]);
            }

            if (args.Length == 8)
            {
                return Get(key, args[1], args[2], args[3], args[4], args[5], args[6], args[7]);
            }

            if (args.Length == 9)
            {
                return Get(key, args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8]);
            }

            if (args.Length == 10)
            {
                return Get(key, args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9]);
            }

            // With more than ten parts, the original string comes back unchanged, '@' included.
            return serverLang;
        }

        /// <summary>
        /// Each "&lt;size=N&gt;" tag gets N replaced by N / FONT_SCALE, truncated to an int. With
        /// scale 1.2, "&lt;size=30&gt;" becomes "&lt;size=25&gt;". The text between "&lt;size=" and
        /// "&gt;" must parse as an integer.
        /// </summary>
        public string RescaleTextString(string textValue)
        {
            if (textValue != null)
            {
                float scale = GameUtils.FONT_SCALE;
                StringBuilder builder = null;

                while (true)
                {
                    var begin = textValue.IndexOf("<size=");
                    if (begin > -1)
                    {
                        // The builder is only created once a tag is found, so text without tags is
                        // returned as the same string.
                        if (builder == null)
                        {
                            builder = new StringBuilder();
                        }

                        var end = textValue.IndexOf(">", begin + 6);
                        var size = (int)(int.Parse(textValue.Substring(begin + 6, end - begin - 6).Trim()) / scale);

                        builder.Append(textValue.Substring(0, begin + 6));
                        builder.Append(size);

                        // The remainder starts at '>', so the tag is closed when the rest is
                        // appended and the next search finds the following tag.
                        textValue = textValue.Substring(end);
                    }
                    else
                    {
                        if (builder != null)
                        {
                            builder.Append(textValue);
                        }

                        break;
                    }
                }

                if (builder != null)
                {
                    return builder.ToString();
                }
            }

            return textValue;
        }

        public void ApplyLang(Transform transform)
        {
            var text = transform.GetComponent<UnityEngine.UI.Text>();
            // Only text beginning with '@' is replaced, and everything after the '@' is used as
            // the key, with no arguments.
            if (text != null && text.text != null && text.text.StartsWith("@"))
            {
                text.text = Singleton<LangData>.Instance.Get(text.text.Substring(1));
            }

            var scale = GameUtils.FONT_SCALE;
            // Every step below divides by the scale, so nothing is needed at scale 1.
            if (text != null && scale != 1)
            {
                var textValue = text.text;
                if (textValue != null)
                {
                    StringBuilder builder = null;

                    while (true)
                    {
                        var begin = textValue.IndexOf("<size=");
                        if (begin > -1)
                        {
                            if (builder == null)
                            {
                                builder = new StringBuilder();
                            }

                            var end = textValue.IndexOf(">", begin + 6);
                            var size = (int)(int.Parse(textValue.Substring(begin + 6, end - begin - 6).Trim()) / scale);

                            builder.Append(textValue.Substring(0, begin + 6));
                            builder.Append(size);

                            textValue = textValue.Substring(end);
                        }
                        else
                        {
                            if (builder != null)
                            {
                                builder.Append(textValue);
                            }

                            break;
                        }
                    }

                    if (builder != null)
                    {
                        text.text = builder.ToString();
                    }
                }

                var locScaleRect = text.rectTransform;
                // With a point anchor, at scale 2 a fontSize of 20 and a sizeDelta of 100x40
                // become 10 and 50x20. A localScale of 2 then brings the on-screen size back to
                // 100x40 with 20-pixel glyphs.
                if (locScaleRect.anchorMin.x == locScaleRect.anchorMax.x &&
                    locScaleRect.anchorMin.y == locScaleRect.anchorMax.y)
                {
                    text.fontSize = (int)(text.fontSize / scale);
                    locScaleRect.sizeDelta = new Vector2(locScaleRect.sizeDelta.x / scale, locScaleRect.sizeDelta.y / scale);
                    locScaleRect.localScale = new Vector3(scale, scale, scale);
                }
                else if (locScaleRect.anchorMax.x - locScaleRect.anchorMin.x == 1 &&
                        locScaleRect.anchorMax.y - locScaleRect.anchorMin.y == 1)
                {
                    //全拉伸锚点无法缩放，通过缩小padding实现
                    text.fontSize = (int)(text.fontSize / scale);
                    var width = locScaleRect.rect.width;
                    var height = locScaleRect.rect.height;
                    // Each side moves in by width*(scale-1)/scale/2. With width 200 and scale 2
                    // that is 50 per side, leaving 100, which localScale 2 draws back at 200.
                    locScaleRect.offsetMin = new Vector2(locScaleRect.offsetMin.x + width * (scale - 1) / scale / 2,
                                                         locScaleRect.offsetMin.y + height * (scale - 1) / scale / 2);
                    locScaleRect.offsetMax = new Vector2(locScaleRect.offsetMax.x - width * (scale - 1) / scale / 2,
                                                         locScaleRect.offsetMax.y - height * (scale - 1) / scale / 2);
                    locScaleRect.localScale = new Vector3(scale, scale, scale);
                }

                // Rects that match neither anchor case keep their font size and localScale, yet
                // the outline and shadow distances below are still divided.
                var outline = transform.GetComponent<UnityEngine.UI.Outline>();
                if (outline != null)
                {
                    outline.effectDistance = new Vector2(outline.effectDistance.x / scale, outline.effectDistance.y / scale);
                }

                var shadow = transform.GetComponent<UnityEngine.UI.Shadow>();
                if (shadow != null)
                {
                    shadow.effectDistance = new Vector2(shadow.effectDistance.x / scale, shadow.effectDistance.y / scale);
                }
            }

            // Children are processed depth-first. Each call divides the values again, so a
            // hierarchy is meant to go through this once.
            foreach (Transform t in transform)
            {
                ApplyLang(t);
            }
        }
        /// <summary>
        /// priceRatio is the price in tenths. For 8, "zh" gives "8折" and every other language gives
        /// "20% Off".
        /// </summary>
        public string GetOffSale(float priceRatio)
        {
            switch (GameUtils.GetLang())
            {
                case "zh": return (priceRatio) + "折";
                case "en": return (100 - (priceRatio) * 10) + "% Off";
                default: return (100 - (priceRatio) * 10) + "% Off";
            }

        }
    }
}
