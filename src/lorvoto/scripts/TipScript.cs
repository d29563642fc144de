using UnityEngine;
using UnityEngine.UI;

namespace Lorvoto
{
    /// <summary>
    /// 飘字提示，显示一段时间后销毁
    /// </summary>
    public class TipScript : MonoBehaviour
    {
        private const float SHOW_TIME = 2f;

        public string text
        {
            get { return transform.Find("Text").GetComponent<Text>().text; }
            set { transform.Find("Text").GetComponent<Text>().text = value; }
        }

        void Start()
        {
            Destroy(gameObject, SHOW_TIME);
        }
    }
}
