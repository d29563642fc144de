// Stand-in of the Unity engine (not Unity's code): the engine's components. No renderer, no audio
// device, no physics: they hold the values the game sets and keep animation time.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public int cullingMask = -1;
        public float orthographicSize = 5f;
        public bool orthographic;
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float farClipPlane = 1000f;
        public float fieldOfView = 60f;

        // The first active camera, as the scene's "Main Camera".
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject go in PlayerLoop.AllObjects())
                {
                    if (go == null || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponentInternal(typeof(Camera)) as Camera;
                    if (c == null || !c.enabled) continue;
                    if (go.tag == "MainCamera" || go.name == "Main Camera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        // A portrait screen of Screen.width x Screen.height looking down +z.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = orthographic ? orthographicSize : Mathf.Max(0.01f, local.z) * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float w = h * Screen.width / Screen.height;
            return new Vector3(0.5f + local.x / (2f * w), 0.5f + local.y / (2f * h), local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, transform.rotation * new Vector3(position.x / Screen.width - 0.5f, position.y / Screen.height - 0.5f, 1f));
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public bool receiveShadows = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        Material[] _materials;

        public Material material
        {
            get { return materials[0]; }
            set { materials = new[] { value }; }
        }

        public Material[] materials
        {
            get { return _materials ?? (_materials = new[] { new Material(Shader.Find("Standard")) }); }
            set { _materials = value; }
        }

        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshFilter : Component
    {
        Mesh _mesh;

        // On missing art (a placeholder) the mesh is Unity's built-in plane, 10 x 10 units: a stage's
        // Plane that heroes walk on (a zero-sized one left HeroObject.Patrol looking for a new spot forever).
        public Mesh mesh
        {
            get { return _mesh ?? (_mesh = new Mesh { bounds = gameObject.placeholder ? new Bounds(Vector3.zero, new Vector3(10, 0, 10)) : new Bounds() }); }
            set { _mesh = value; }
        }
    }

    public class TrackedReference
    {
        public static bool operator ==(TrackedReference x, TrackedReference y) { return ReferenceEquals(x, y); }
        public static bool operator !=(TrackedReference x, TrackedReference y) { return !ReferenceEquals(x, y); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
    }

    public sealed class AnimationState : TrackedReference
    {
        public string name;
        public float time;
        public float speed = 1f;
        public float length = 1f;
        public float weight;
        public WrapMode wrapMode;
        public bool enabled;
    }

    // Clips are art that is missing: a state is made for each name the game plays, one second long,
    // and its time runs on the player loop.
    public class Animation : Behaviour, IEngineComponent, System.Collections.IEnumerable
    {
        static readonly List<Animation> playing = new List<Animation>();
        static bool hooked;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState current;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                {
                    s = new AnimationState { name = name, wrapMode = wrapMode };
                    states[name] = s;
                }
                return s;
            }
        }

        public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

        public bool isPlaying { get { return current != null && current.enabled; } }

        public bool IsPlaying(string name) { return current != null && current.enabled && current.name == name; }

        public bool Play() { return current != null && Play(current.name); }

        public bool Play(string animation)
        {
            if (current != null) current.enabled = false;
            current = this[animation];
            current.time = 0f;
            current.enabled = true;
            if (!hooked) { hooked = true; PlayerLoop.OnFrame(Tick); }
            if (!playing.Contains(this)) playing.Add(this);
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }

        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        public void Stop()
        {
            if (current != null) current.enabled = false;
            playing.Remove(this);
        }

        public void Stop(string name)
        {
            if (current != null && current.name == name) Stop();
        }

        static void Tick()
        {
            foreach (Animation a in playing.ToArray())
            {
                AnimationState s = a.current;
                if (a.destroyed || s == null || !s.enabled) { playing.Remove(a); continue; }
                if (!a.gameObject.activeInHierarchy || !a.enabled) continue;
                s.time += Time.deltaTime * s.speed;
                WrapMode mode = s.wrapMode == WrapMode.Default ? a.wrapMode : s.wrapMode;
                if (s.time >= s.length && mode != WrapMode.Loop && mode != WrapMode.PingPong && mode != WrapMode.ClampForever)
                {
                    s.enabled = false;
                    playing.Remove(a);
                }
            }
        }

        void IEngineComponent.OnDestroyed() { playing.Remove(this); }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
    }

    public class AudioListener : Behaviour { }

    // No sound device: a source plays for the length of its clip (none: it ends at once).
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;
        bool playing;

        public bool isPlaying { get { return playing && loop; } }

        public void Play() { playing = clip != null; }

        public void PlayOneShot(AudioClip clip) { }

        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        public void Stop() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public float startDelay;
        public float startLifetime = 5f;
        public float duration = 5f;
        public float emissionRate = 10f;
        readonly EmissionModule _emission = new EmissionModule();
        readonly MainModule _main = new MainModule();

        public EmissionModule emission { get { return _emission; } }
        public MainModule main { get { return _main; } }
        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
        public void Play(bool withChildren) { playing = true; }
        public void Stop() { playing = false; }
        public void Stop(bool withChildren) { playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }

        public class EmissionModule
        {
            public bool enabled = true;
            public MinMaxCurve rateOverTime = new MinMaxCurve(10f);
        }

        public class MainModule
        {
            public bool loop = true;
        }

        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant) { this.constant = constant; }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 dir = transform.position - explosionPosition;
            float d = dir.magnitude;
            if (d < explosionRadius) velocity += dir.normalized * explosionForce * (1f - d / explosionRadius);
        }
    }

    public static class Physics
    {
        // The colliders whose object stands within the radius.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in PlayerLoop.AllObjects())
            {
                if (go == null || !go.activeInHierarchy) continue;
                Collider c = go.GetComponentInternal(typeof(Collider)) as Collider;
                if (c != null && c.enabled && Vector3.Distance(go.transform.position, position) <= radius) list.Add(c);
            }
            return list.ToArray();
        }
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

}
