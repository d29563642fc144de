using UnityEngine;

namespace Tornevex
{
    public class ResourceManager
    {
        public static void SetActive(Transform trans, bool active)
        {
            if (trans.gameObject.activeSelf != active)
            {
                trans.gameObject.SetActive(active);
            }
        }
    }
}
