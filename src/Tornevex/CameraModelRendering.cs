/*
 * Shows a 3D model inside a UI RawImage by pointing a camera found under the model at a
 * RenderTexture sized from this RectTransform. SetUp replaces any earlier model and texture,
 * limits the camera to the model's layer and assigns the texture to this image. The component owns
 * the model and the texture and destroys both in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class CameraModelRendering : RawImage
    {
        protected GameObject model;
        protected RenderTexture tex;
        public Camera model_camera;

        bool inited = false;

        protected override void Awake()
        {
            base.Awake();
            // Hides the object on its first Awake unless SetUp already ran. SetUp sets inited
            // before SetActive(true), so an Awake triggered by that activation does not hide the
            // object again.
            if (inited == false)
            {
                inited = true;
                gameObject.SetActive(false);
            }
        }

        public void SetUp(GameObject model, bool resetPostion)
        {
            inited = true;
            gameObject.SetActive(true);
            DestroyTexture();
            GameUtils.Destroy(this.model);

            RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
            Vector2 sizeDelta = rectTransform.sizeDelta;
            this.model = model;
            // Size is the RectTransform size times RENDERTEXTURE_SCALE, truncated: 200x300 at
            // scale 2 gives 400x600, with a 24-bit depth buffer and 2x antialiasing.
            tex = new RenderTexture((int)(sizeDelta.x * GameUtils.RENDERTEXTURE_SCALE), (int)(sizeDelta.y * GameUtils.RENDERTEXTURE_SCALE), 24, RenderTextureFormat.ARGB32);
            tex.antiAliasing = 2;
            // FindCamera reads this.model, so it must run after the new model is assigned.
            model_camera = FindCamera();
            model_camera.targetTexture = tex;
            // The camera renders only the model's layer, and the hierarchy is then passed along
            // with that same layer.
            model_camera.cullingMask = 1 << model.layer;
            GameUtils.ChangeLayersRecursively(model.transform, model.layer);

            this.texture = tex;

            // Unlike the one-argument overload, this moves the model to (-1000, 1000, 0) only when
            // resetPostion is true.
            if (resetPostion)
            {
                this.model.transform.position = new Vector3(-1000, 1000, 0);
            }
        }

        protected virtual Camera FindCamera()
        {
            return model.transform.Find("Camera").GetComponent<Camera>();
        }

        public void SetUp(GameObject model)
        {
            inited = true;
            gameObject.SetActive(true);
            DestroyTexture();
            GameUtils.Destroy(this.model);

            RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
            Vector2 sizeDelta = rectTransform.sizeDelta;
            this.model = model;
            tex = new RenderTexture((int)(sizeDelta.x * GameUtils.RENDERTEXTURE_SCALE), (int)(sizeDelta.y * GameUtils.RENDERTEXTURE_SCALE), 24, RenderTextureFormat.ARGB32);
            tex.antiAliasing = 2;
            model_camera = FindCamera();
            model_camera.targetTexture = tex;
            model_camera.cullingMask = 1 << model.layer;
            GameUtils.ChangeLayersRecursively(model.transform, model.layer);

            this.texture = tex;

            this.model.transform.position = new Vector3(-1000, 1000, 0);
        }

        public virtual int GetLayer()
        {
            return model.layer;
        }

        public void AddGameObject(GameObject gameObject)
        {
            gameObject.transform.parent = model.transform;
        }

        void DestroyTexture()
        {
            // The camera's target is cleared before the texture is destroyed, so the camera no
            // longer references it.
            if (model_camera != null)
                model_camera.targetTexture = null;
            GameUtils.Destroy(tex);
        }

        protected override void OnDestroy()
        {
            DestroyTexture();
            GameUtils.Destroy(model);
            base.OnDestroy();
        }
    }
}
