using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    // 带超链接的文本: <a href=地址>文字</a> 显示为彩色文字, 点击打开链接
    public class LinkImageText : Text
    {
        private static readonly Regex HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)</a>", RegexOptions.Singleline);

        private readonly List<string> _hrefs = new List<string>();

        public void SetText(string value)
        {
            _hrefs.Clear();
            text = HrefRegex.Replace(value, m =>
            {
                _hrefs.Add(m.Groups[1].Value.Trim('"', '\''));
                return "<color=#1E90FF>" + m.Groups[2].Value + "</color>";
            });
            EventTrigger trigger = gameObject.GetComponent<EventTrigger>();
            if (trigger == null && _hrefs.Count > 0)
            {
                trigger = gameObject.AddComponent<EventTrigger>();
                EventTrigger.Entry entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerClick;
                entry.callback.AddListener(new UnityAction<BaseEventData>(OnClickLink));
                trigger.triggers.Add(entry);
            }
        }

        private void OnClickLink(BaseEventData data)
        {
            if (_hrefs.Count > 0)
            {
                Application.OpenURL(_hrefs[0]);
            }
        }
    }
}
