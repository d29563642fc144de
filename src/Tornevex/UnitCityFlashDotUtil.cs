/*
 * On Start, adds an Image to its own gameObject, loads the flash-dot sprite into it and starts an
 * endless LeanTween animation that scales it from 0.1 to 2 and back. GetImage gives other code
 * access to that Image.
 */
using UnityEngine;

using UnityEngine.UI;


namespace Tornevex
{
    public class UnitCityFlashDotUtil : MonoBehaviour
    {
        Image img_flashDot;

        public void Start()
        {
            if (img_flashDot == null)
            {
                img_flashDot = gameObject.AddComponent<Image>();
                // Moves this object to sibling position 3 under its parent, which sets where it is
                // drawn among its siblings.
                img_flashDot.transform.SetSiblingIndex(3);

            }

            string asset = "UGUI/UI/GuildWar/img_flash_dot";
            Sprite sprite = GameUtils.LoadSprite(asset);
            if (sprite != null)
                img_flashDot.sprite = GameUtils.LoadSprite(asset);

            StartAni();
        }

        private void StartAni()
        {
            Vector3 scale = img_flashDot.transform.localScale;
            img_flashDot.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            LeanTween.scale(img_flashDot.gameObject, new Vector3(2, 2, 2), 1f).setLoopPingPong().setRepeat(-1);
        }

        public Image GetImage()
        {
            return img_flashDot;
        }
    }
}
