using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 主界面增益列表:显示生效中的增益图标与剩余时间,每秒刷新
    /// </summary>
    public class BuffComp : MonoBehaviour
    {
        private Transform _content;
        private GameObject _template;
        private readonly Dictionary<EM_AllBuffType, GameObject> _units = new Dictionary<EM_AllBuffType, GameObject>();
        private float _nextRefreshTime;

        void Start()
        {
            _content = transform.Find("Viewport/Content");
            _template = _content.Find("BuffUnit").gameObject;
            _template.SetActive(false);
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_BUFF, Refresh);
            Refresh();
        }

        void Update()
        {
            if (Time.time >= _nextRefreshTime)
            {
                Refresh();
            }
        }

        private void Refresh(object param = null)
        {
            _nextRefreshTime = Time.time + 1f;
            foreach (EM_AllBuffType buffType in BuffData.mainUIBuffs)
            {
                int leftTime = Singleton<BuffData>.Instance.GetBuffLeftTime((int)buffType);
                GameObject unit;
                _units.TryGetValue(buffType, out unit);
                if (leftTime > 0)
                {
                    if (unit == null)
                    {
                        unit = GameUtils.Instantiate(_template, _content);
                        unit.SetActive(true);
                        UIPanel.SetImage(unit, "Image", Singleton<BuffData>.Instance.BuffIcon(buffType));
                        _units[buffType] = unit;
                    }
                    UIPanel.SetTextValue(unit, "Text", GameUtils.Sec2DHMSShort(leftTime));
                }
                else if (unit != null)
                {
                    GameUtils.Destroy(unit);
                    _units.Remove(buffType);
                }
            }
        }

        void OnDestroy()
        {
            Singleton<EventManager>.Instance.RemoveListener(gameObject);
        }
    }
}
