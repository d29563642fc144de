using UnityEngine;
using UnityEngine.UI;

namespace Lorvoto
{
    // 提示条: 显示一段文字, 片刻后自己消失
    public class TipScript : MonoBehaviour
    {
        private const float SHOW_TIME = 2f;

        public string text
        {
            get { return GetComponentInChildren<Text>().text; }
            set { GetComponentInChildren<Text>().text = value; }
        }

        private void Start()
        {
            Destroy(gameObject, SHOW_TIME);
        }
    }
}
