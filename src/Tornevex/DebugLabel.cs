using UnityEngine;

namespace Tornevex
{
    // 挂在主相机上的调试信息输出 (GameUtils.screenDebug)
    public class DebugLabel : MonoBehaviour
    {
        public void debug(string value)
        {
            Debug.Log("[screenDebug] " + value);
        }
    }
}
