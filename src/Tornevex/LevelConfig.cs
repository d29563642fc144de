/*
 * Holds a level's items, spacing and skybox, and at start works out their total span and its half.
 */
using UnityEngine;

namespace Tornevex
{
    public class LevelConfig : MonoBehaviour
    {
        public GameObject[] items;
        public float unit_distance;

        public Material skybox;

        private float distance = 0;

        private float harf_distance = 0;

        // Use this for initialization
        void Start()
        {
            // For example, five items at 2 units apart give 10, halved to 5.
            distance = this.unit_distance * this.items.Length;

            harf_distance = distance / 2;

            SetValues();
        }

        private void SetValues()
        {
            
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
