/*
 * A debug overlay whose "bg" child starts hidden and is toggled on and off by pressing Ctrl+D
 * while the object is alive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class DebugComp : MonoBehaviour
    {
        /// <summary>
        /// Set once in Start from the world position; nothing else in this class reads it.
        /// </summary>
        private Vector3 oriPos; // 保存下原来的位置
        
        void Start()
        {
            oriPos = gameObject.transform.position;
            // The overlay starts hidden, so the first Ctrl+D shows it.
            gameObject.transform.Find("bg").gameObject.SetActive(false);
        }

        void Update()
        {
            CheckKeyBoard();
        }

        /// <summary>
        /// 检测快捷键
        /// 目前仅检测ctrl+d
        /// </summary>
        private void CheckKeyBoard()
        {
            // Only the left Control key counts, and it must be held while D goes down in this
            // frame, so holding both fires once, not every frame.
            if (Input.GetKey(KeyCode.LeftControl)
                && Input.GetKeyDown(KeyCode.D))
            {
                ShowHide();
            }
        }

        /// <summary>
        /// 打开、关闭显示
        /// </summary>
        private void ShowHide()
        {
            // Inverts the current local active flag, so each call flips between shown and hidden.
            bool b = gameObject.transform.Find("bg").gameObject.activeSelf;
            gameObject.transform.Find("bg").gameObject.SetActive(!b);
        }
    }
}
