// Stand-in of the Unity engine (not Unity's code): Resources and assets. A file under the resources
// folder (Assets/Resources beside the program) loads as a TextAsset; anything else is art that is
// missing and loads as a blank placeholder of the type asked for. A prefab whose scripts a job needs
// has a plain view beside the data, NAME.prefab: JSON of its "components" (type names; "-NAME" for a
// script the prefab has not), "children" (by name, the same form; null for a child the prefab has
// not) and a button's "onClick" (a method of a script above it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static string folder;
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // Where the data files are: Assets/Resources beside the program, unless set.
        public static string Folder
        {
            get { return folder ?? Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); }
            set { folder = value; loaded.Clear(); }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object o;
            if (loaded.TryGetValue(key, out o) && o != null) return o;
            o = LoadFile(path);
            if (o != null && !type.IsInstanceOfType(o)) o = null;
            if (o == null && (type == typeof(Object) || !typeof(TextAsset).IsAssignableFrom(type))) o = Placeholder(path, type);
            loaded[key] = o;
            return o;
        }

        static TextAsset LoadFile(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir))
            {
                if (file.EndsWith(".prefab")) continue;
                if (Path.GetFileNameWithoutExtension(file) == name || Path.GetFileName(file) == name)
                {
                    return new TextAsset(File.ReadAllBytes(file)) { name = name };
                }
            }
            return null;
        }

        internal static Object Placeholder(string path, Type type)
        {
            string name = Path.GetFileName(path);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                string view = Path.Combine(Folder, path + ".prefab");
                GameObject go = File.Exists(view)
                    ? Build(name, JsonDocument.Parse(File.ReadAllText(view)).RootElement, null)
                    : GameObject.Placeholder(name, true);
                if (go.GetComponentInternal(typeof(RectTransform)) == null) go.AddComponent<RectTransform>();
                if (typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
                return go;
            }
            if (type.IsAbstract) return null;
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        static GameObject Build(string name, JsonElement node, Transform parent)
        {
            GameObject go = GameObject.Placeholder(name, true);
            go.AddComponent<RectTransform>();
            if (parent != null) go.transform.SetParent(parent, false);
            JsonElement e;
            if (node.TryGetProperty("components", out e))
                foreach (JsonElement type in e.EnumerateArray())
                    if (type.GetString().StartsWith("-")) (go.absent = go.absent ?? new HashSet<string>()).Add(type.GetString().Substring(1));
                    else go.AddComponent(FindType(type.GetString()));
            if (node.TryGetProperty("onClick", out e)) go.GetComponent<UI.Button>().onClickMethod = e.GetString();
            if (node.TryGetProperty("children", out e))
                foreach (JsonProperty child in e.EnumerateObject())
                    if (child.Value.ValueKind == JsonValueKind.Null) (go.absent = go.absent ?? new HashSet<string>()).Add(child.Name);
                    else Build(child.Name, child.Value, go.transform);
            return go;
        }

        static Type FindType(string name)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t != null) return t;
            }
            throw new TypeLoadException("no script " + name);
        }

        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this(new byte[0]) { }

        internal TextAsset(byte[] data) { this.data = data; }

        public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }

        public byte[] bytes { get { return data; } }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class RenderTexture : Texture
    {
        public int antiAliasing = 1;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum RenderTextureFormat { ARGB32 }

    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public class Mesh : Object
    {
        public Bounds bounds;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Shader shader;
        public Vector2 mainTextureOffset;

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            mainTextureOffset = source.mainTextureOffset;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public bool HasProperty(string name) { return colors.ContainsKey(name); }

        public Color GetColor(string name)
        {
            Color c;
            return colors.TryGetValue(name, out c) ? c : Color.white;
        }

        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    // Asset bundles are built art: a bundle file that is not there does not load (null), as in Unity.
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path)
        {
            return File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type) { return Resources.Placeholder(name, type); }

    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles() { return new string[0]; }

        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
    }
}
