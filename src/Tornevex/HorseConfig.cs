using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// Unity component whose Start and Update hooks do nothing.
    /// </summary>
    public class HorseConfig : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
