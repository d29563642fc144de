/*
 * Sets a uniform scale on this object's RectTransform once at Start, based on the screen's
 * width-to-height ratio. Between startWHRate and endWHRate the scale moves linearly from
 * startScale to endScale, and outside that range it clamps to the nearer end.
 */
using UnityEngine;

namespace Tornevex
{
    public class ScaleAdaper : MonoBehaviour
    {
        public float startWHRate = 0.5633803f;
        public float endWHRate = 3.0f / 4.0f;

        public float startScale = 1.0f;
        public float endScale = 1.0f;

        // Use this for initialization
        void Start()
        {
            Resize();
        }

        void Resize()
        {
            var width = Screen.width;
            var height = Screen.height;

            var wHRate = (float) width/height;

            var scale = 0.0f;

            // Either order of the two ratios works, and the ends clamp to the nearer scale. With
            // the defaults, a 1080x1920 screen gives 0.5625, which is below 0.5633803 and gets
            // startScale.
            if (startWHRate > endWHRate)
            {
                if (wHRate > startWHRate)
                {
                    scale = startScale;
                }
                else if (wHRate < endWHRate)
                {
                    scale = endScale;
                }
                else
                {
                    scale = startScale + (wHRate - startWHRate)/(endWHRate - startWHRate)*(endScale - startScale);
                }
            }
            else if (startWHRate < endWHRate)
            {
                if (wHRate < startWHRate)
                {
                    scale = startScale;
                }
                else if (wHRate > endWHRate)
                {
                    scale = endScale;
                }
                else
                {
                    scale = startScale + (wHRate - startWHRate)/(endWHRate - startWHRate)*(endScale - startScale);
                }
            }
            else
            {
                // Equal ratios would make the interpolation divide by zero, so startScale is used.
                scale = startScale;
            }

            var rect = gameObject.GetComponent<RectTransform>();

            rect.localScale = new Vector3(scale, scale, scale);
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
