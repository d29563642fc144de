/*
 * Renders a 3D model into a RenderTexture shown by this UI RawImage, and lets the user spin the
 * model by dragging. SetUp gathers the model and a new orthographic camera under one root object,
 * points that camera only at the model's layer and moves the root far from the origin. It then
 * gives the camera's texture to the image. Pointer events arm a drag that Update turns into a Y
 * rotation, and OnDestroy releases the camera target, the texture and the root. NextAnimation is
 * an empty hook that subclasses override and OnEnable calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class ModelRendering : RawImage
    {
        protected GameObject rendering;
        protected GameObject modelObject;

        bool dragable;
        protected Camera layer_camera;
        bool inited = false;

        protected override void Awake()
        {
            base.Awake();
            // SetUp also sets inited, so when SetUp activates the object and this first Awake
            // runs, it does not hide the object again.
            if(inited == false)
            {
                inited = true;
                this.gameObject.SetActive(false);
            }
        }

        public virtual void NextAnimation()
        {

        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (modelObject != null)
            {
                NextAnimation();
            }
        }
        /// <summary>
        /// Shared by all instances, so each SetUp moves its root 10 units further along x. Counter
        /// 1 gives x = -1000 and counter 2 gives -1010; past 500 the counter resets to 0, giving
        /// -990.
        /// </summary>
        static int counter = 0;
        public void SetUp(GameObject model,bool dragable)
        {
            inited = true;
            this.gameObject.SetActive(true);
            counter++;
            if(counter>500)
            {
                counter = 0;
            }

            RectTransform rt = gameObject.GetComponent<RectTransform>();
            Vector2 vec2 = rt.sizeDelta;

            this.dragable = dragable;
            // Any earlier root, camera and texture are destroyed first, so a repeated SetUp
            // replaces them instead of adding more.
            GameUtils.Destroy(rendering);
            GameUtils.Destroy(this.texture);
            modelObject = model;
            rendering = new GameObject("_Rendering");
            // The model and camera are parented while the new root still sits at the origin, so
            // moving the root later carries both and keeps the framing.
            model.transform.parent = rendering.transform;

            layer_camera = new GameObject("Ramder Camera").AddComponent<Camera>();
            layer_camera.transform.parent = rendering.transform;
            layer_camera.transform.position = new Vector3(0,0.7f,3);
            layer_camera.orthographic = true;
            layer_camera.orthographicSize = 1.5f;
            layer_camera.farClipPlane = 100;
            layer_camera.clearFlags = CameraClearFlags.SolidColor;
            // White with zero alpha, so pixels around the model stay transparent in the image.
            layer_camera.backgroundColor = new Color(1,1,1,0);
            layer_camera.cullingMask =  1 << model.layer;
            layer_camera.transform.LookAt(new Vector3(0 ,0.7f,0));

            // Size is the RectTransform size times GameUtils.RENDERTEXTURE_SCALE, truncated to
            // whole pixels.
            RenderTexture renderTexture = new RenderTexture((int)(vec2.x * GameUtils.RENDERTEXTURE_SCALE), (int)(vec2.y * GameUtils.RENDERTEXTURE_SCALE), 1, RenderTextureFormat.ARGB32);
            renderTexture.antiAliasing = 2;
            layer_camera.targetTexture = renderTexture;

            rendering.transform.position = new Vector3((float)(-1000-(counter-1)*10),1000,0);
            this.texture = renderTexture;

           

            // Without these listeners _down never becomes true, so UpdateDragable leaves the model
            // alone.
            if(dragable){
                GameUtils.BindListener(this.gameObject, OnPointerDown, EventTriggerType.PointerDown);
                GameUtils.BindListener(this.gameObject, OnPointerUp, EventTriggerType.PointerUp);
                GameUtils.BindListener(this.gameObject, OnPointerExit, EventTriggerType.PointerExit);
            }
            GameUtils.ChangeLayersRecursively(model.transform, model.layer);


        }

        protected override void OnDestroy()
        {
            if(layer_camera!=null){
                layer_camera.targetTexture = null;
            }
            GameUtils.Destroy(this.texture);
            GameUtils.Destroy(rendering);
            base.OnDestroy();
        }

        bool _down;
        Vector3 _beginPosition; 
        Vector3 _beginRotation;
        public void OnPointerDown(BaseEventData data)
        {
            _down = true;
            _beginPosition.x = Input.mousePosition.x;
            _beginPosition.y = Input.mousePosition.y;
            _beginPosition.z = Input.mousePosition.z;

            if(modelObject!=null){
                _beginRotation = modelObject.transform.eulerAngles;
            }
        }

        public void OnPointerUp(BaseEventData data)
        {
            _down = false;
        }

        public void OnPointerExit(BaseEventData data)
        {
            _down = false;
        }

        /// <summary>
        /// The rotation is rebuilt from the angles stored at press time plus 2 degrees of yaw per
        /// pixel of horizontal travel, so it does not drift; dragging 45 pixels right turns the
        /// model 90 degrees.
        /// </summary>
        public void UpdateDragable()
        {
            if (_down)
            {
                float x = (Input.mousePosition.x - _beginPosition.x);
                if (modelObject != null)
                {
                    modelObject.transform.rotation = Quaternion.Euler(_beginRotation + new Vector3(0, x* 2.0f, 0));
                }
            }
        }

        void Update()
        {
            UpdateDragable();
        }
    }
}
