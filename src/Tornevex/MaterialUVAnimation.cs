using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    /// <summary>
    /// 图片的UV滚动材质效果,material_enabled打开时换上滚动材质
    /// </summary>
    public class MaterialUVAnimation : MonoBehaviour
    {
        public Material material;
        public Vector2 speed = new Vector2(1f, 0f);

        private Image _image;
        private bool _materialEnabled;
        private Vector2 _offset;

        public bool material_enabled
        {
            get { return _materialEnabled; }
            set
            {
                _materialEnabled = value;
                if (_image == null)
                {
                    _image = GetComponent<Image>();
                }
                _image.material = value ? material : null;
            }
        }

        void Update()
        {
            if (!_materialEnabled || material == null)
            {
                return;
            }
            _offset += speed * Time.deltaTime;
            _offset.x %= 1f;
            _offset.y %= 1f;
            material.mainTextureOffset = _offset;
        }
    }
}
