// Stand-in for Unity's runtime services and components that keep state but draw nothing:
// Debug (stdout with level), attributes, Application, PlayerPrefs (a plain file), Screen, Input
// (fed by the Player's console), Camera, Physics (rays against colliders' bounds), renderers,
// meshes, animation, particles, audio, and placeholder assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        static void Write(LogType type, object message)
        {
            var text = message?.ToString() ?? "Null";
            Console.WriteLine($"[{type}] {text}");
            // Each message also reaches logMessageReceived subscribers with an empty stack trace
            // in this stub, whereas Unity passes the call stack text.
            Application.Report(text, type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception e) => Write(LogType.Exception, e);
        public static void Assert(bool condition, object message = null) { if (!condition) Write(LogType.Assert, message ?? "Assertion failed"); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c = default, float d = 0) { }
        public static void DrawRay(Vector3 a, Vector3 b, Color c = default, float d = 0) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    public sealed class MultilineAttribute : Attribute { }
    public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type t, Type t2) { } }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } public AddComponentMenu(string menu, int order) { } }
    public sealed class DisallowMultipleComponent : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class ExecuteAlways : Attribute { }
    public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
    public sealed class SelectionBaseAttribute : Attribute { }

    public interface ISerializationCallbackReceiver { void OnBeforeSerialize(); void OnAfterDeserialize(); }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public enum RuntimePlatform { WindowsEditor = 7, WindowsPlayer = 2, OSXEditor = 0, OSXPlayer = 1, LinuxPlayer = 13, LinuxEditor = 16, IPhonePlayer = 8, Android = 11, WebGLPlayer = 17 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Report(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);
        /// <summary>The folder the Player runs against: 002_ILRuntime/Assets.</summary>
        public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "persistent");
        public static string temporaryCachePath => Path.GetTempPath();
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string version => "1.0";
        public static string productName => "Game";
        public static string identifier => "game";
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool quitting { get; private set; }
        /// <summary>
        /// Quit only sets quitting here and the process keeps running, unlike a Unity player, which
        /// shuts down.
        /// </summary>
        public static void Quit() { quitting = true; }
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>Persists to a plain "key=type:value" file beside the Player.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> data;
        static Dictionary<string, string> Data
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) data[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
                    }
                return data;
            }
        }
        /// <summary>Forgets what was read, so the next call reads FilePath again.</summary>
        public static void Reload() { data = null; }
        /// <summary>
        /// Every set or delete rewrites FilePath at once in this stub, one escaped key=value line
        /// per entry, whereas Unity keeps changes in memory until Save is called or the application
        /// quits.
        /// </summary>
        static void Set(string key, string value) { Data[key] = value; Save(); }
        public static void Save() => File.WriteAllLines(FilePath, Data.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value)));
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetFloat(string key, float value) => Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) ? v : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Data.TryGetValue(key, out var v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { Data.Remove(key); Save(); }
        public static void DeleteAll() { Data.Clear(); Save(); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi => 96;
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; }
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
    }
    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, AutoRotation = 5 }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, F1 = 282, F2, F3, F4, F5,
        LeftShift = 304, LeftControl = 306, Mouse0 = 323, Mouse1, Mouse2
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public int fingerId; public Vector2 position, deltaPosition; public TouchPhase phase; }

    /// <summary>Input fed by the Player's console: keys pressed this frame and the pointer.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        static int downFrame = -1;
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;
        public static bool multiTouchEnabled { get; set; }
        public static Touch GetTouch(int i) => default;
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool anyKeyDown => downFrame == Time.frameCount && down.Count > 0;
        /// <summary>Console: the key counts as pressed during the next frame.</summary>
        public static void Press(KeyCode k) { down.Add(k); held.Add(k); downFrame = Time.frameCount + 1; }
        static bool Current() { if (downFrame < Time.frameCount) { down.Clear(); held.Clear(); } return downFrame == Time.frameCount; }
        public static bool GetKeyDown(KeyCode k) => Current() && down.Contains(k);
        public static bool GetKey(KeyCode k) => Current() && held.Contains(k);
        /// <summary>
        /// Releases are never reported here, while Unity returns true in the frame a key or button
        /// is let go; a key given to Press simply stops counting after its one frame.
        /// </summary>
        public static bool GetKeyUp(KeyCode k) => false;
        public static bool GetKeyDown(string k) => Enum.TryParse<KeyCode>(k, true, out var c) && GetKeyDown(c);
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButton(int b) => GetKey(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => false;
        /// <summary>
        /// Axes always read 0 and named buttons never fire in this stub, where Unity reports the
        /// configured input.
        /// </summary>
        public static float GetAxis(string name) => 0;
        public static bool GetButtonDown(string name) => false;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        static Camera _main;
        /// <summary>The first enabled camera tagged MainCamera; one is made on first use if none exists.</summary>
        public static Camera main
        {
            get
            {
                // When no camera carries the MainCamera tag, this stub makes one at (0, 10, -10)
                // facing the origin, where Unity returns null.
                if (_main == null) _main = FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
                if (_main == null) { var go = new GameObject("Main Camera") { tag = "MainCamera" }; _main = go.AddComponent<Camera>(); go.transform.position = new Vector3(0, 10, -10); go.transform.LookAt(Vector3.zero); }
                return _main;
            }
        }
        public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000, depth, aspect = 16f / 9f;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor;
        public CameraClearFlags clearFlags;
        public RenderTexture targetTexture;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = transform.InverseTransformPoint(p);
            if (orthographic) return new Vector3(l.x / (orthographicSize * 2 * aspect) + 0.5f, l.y / (orthographicSize * 2) + 0.5f, l.z);
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Math.Max(l.z, 1e-4f);
            return new Vector3(l.x / (h * aspect) * 0.5f + 0.5f, l.y / h * 0.5f + 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            if (orthographic) return transform.TransformPoint(new Vector3((v.x - 0.5f) * orthographicSize * 2 * aspect, (v.y - 0.5f) * orthographicSize * 2, v.z));
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
            return transform.TransformPoint(new Vector3((v.x - 0.5f) * 2 * h * aspect, (v.y - 0.5f) * 2 * h, v.z));
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        public Ray ViewportPointToRay(Vector3 v)
        {
            var near = ViewportToWorldPoint(new Vector3(v.x, v.y, 1));
            return orthographic ? new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, 0)), transform.forward) : new Ray(transform.position, near - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
        public void Render() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int w, int h, int d) { width = w; height = h; }
        public static RenderTexture active { get; set; }
        public void Release() { }
    }

    public struct LayerMask
    {
        public int value;
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string name)
        {
            int i = names.IndexOf(name);
            if (i < 0) { names.Add(name); i = names.Count - 1; }
            return i;
        }
        public static string LayerToName(int layer) => layer < names.Count ? names[layer] : "";
        public static int GetMask(params string[] layers) => layers.Aggregate(0, (m, l) => m | (1 << NameToLayer(l)));
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.GetComponent<Rigidbody>();
    }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    /// <summary>Rays against the world-space bounds of the enabled colliders of active objects.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.MaxValue, -1);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray, out hit, maxDistance, -1);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            var all = RaycastAll(ray, maxDistance, layerMask);
            hit = all.OrderBy(h => h.distance).FirstOrDefault();
            return all.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(new Ray(origin, direction), out _, maxDistance, -1);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.MaxValue, int layerMask = -1)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.bounds.IntersectRay(ray, out var d) && d <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction });
            }
            return hits.ToArray();
        }
        public static Collider[] OverlapSphere(Vector3 p, float r, int layerMask = -1) =>
            Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(c.bounds.center, p) <= r + c.bounds.extents.magnitude).ToArray();
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }
    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * radius * 2 * transform.lossyScale.x);
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f, height = 2; public int direction = 1;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(new Vector3(radius * 2, height, radius * 2), transform.lossyScale));
    }
    public class MeshCollider : Collider { public Mesh sharedMesh; }
    public class Rigidbody : Component { public bool isKinematic, useGravity; public Vector3 velocity; public float mass = 1; }

    public class Renderer : Component
    {
        public bool enabled = true;
        // As in Unity, a renderer with no material hands out a new instance.
        public Material material { get => materials.Length > 0 ? materials[0] : (materials = new[] { new Material((Shader)null) })[0]; set => materials = new[] { value }; }
        /// <summary>
        /// sharedMaterial and material return the same object here, so an edit through either
        /// reaches every holder of it. Unity's material getter instead gives each renderer its own
        /// copy of the shared material.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials = new Material[0];
        public Material[] sharedMaterials { get => materials; set => materials = value; }
        public Rendering.ShadowCastingMode shadowCastingMode;
        public bool receiveShadows;
        public int sortingOrder, sortingLayerID;
        public string sortingLayerName;
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh; public Transform[] bones = new Transform[0]; public Transform rootBone;
        public void BakeMesh(Mesh mesh) { }
    }
    public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0], uv2 = new Vector2[0];
        public Color[] colors = new Color[0];
        public Color32[] colors32 = new Color32[0];
        public Vector4[] tangents = new Vector4[0];
        public Matrix4x4[] bindposes = new Matrix4x4[0];
        public BoneWeight[] boneWeights = new BoneWeight[0];
        public int[] triangles = new int[0];
        public Bounds bounds;
        public int vertexCount => vertices.Length;
        public int subMeshCount = 1;
        public string Name;
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; }
        public void RecalculateNormals() { }
        public void RecalculateBounds() { if (vertices.Length == 0) return; bounds = new Bounds(vertices[0], Vector3.zero); foreach (var v in vertices) bounds.Encapsulate(v); }
        public void SetVertices(List<Vector3> v) => vertices = v.ToArray();
        public void SetTriangles(int[] t, int sub) => triangles = t;
        public void SetTriangles(List<int> t, int sub) => triangles = t.ToArray();
        public void SetUVs(int channel, List<Vector2> u) => uv = u.ToArray();
        public void SetColors(List<Color> c) => colors = c.ToArray();
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes = true, bool useMatrices = true) { }
        public void MarkDynamic() { }
    }
    public struct BoneWeight { public int boneIndex0, boneIndex1, boneIndex2, boneIndex3; public float weight0, weight1, weight2, weight3; }
    public struct CombineInstance { public Mesh mesh; public Matrix4x4 transform; public int subMeshIndex; }

    public class Shader : Object
    {
        /// <summary>
        /// A shader is built for any name, so Find never gives the null that Unity returns for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader s) { shader = s; }
        public Material(Material m) { shader = m?.shader; if (m != null) foreach (var kv in m.props) props[kv.Key] = kv.Value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => props.TryGetValue("_MainTex_ST", out var v) ? (Vector2)v : Vector2.one; set => props["_MainTex_ST"] = value; }
        public int renderQueue;
        T Get<T>(string n) => props.TryGetValue(n, out var v) && v is T t ? t : default;
        public void SetColor(string n, Color c) => props[n] = c;
        public Color GetColor(string n) => props.TryGetValue(n, out var v) ? (Color)v : Color.white;
        public void SetFloat(string n, float f) => props[n] = f;
        public void SetFloat(int id, float f) => props[id.ToString()] = f;
        public float GetFloat(string n) => Get<float>(n);
        public void SetInt(string n, int i) => props[n] = i;
        public int GetInt(string n) => Get<int>(n);
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public Vector4 GetVector(string n) => Get<Vector4>(n);
        public void SetTexture(string n, Texture t) => props[n] = t;
        public Texture GetTexture(string n) => Get<Texture>(n);
        public void SetTextureOffset(string n, Vector2 o) => props[n + "_Offset"] = o;
        public Vector2 GetTextureOffset(string n) => Get<Vector2>(n + "_Offset");
        public void SetTextureScale(string n, Vector2 s) => props[n + "_Scale"] = s;
        /// <summary>
        /// Every name counts as present here, while Unity answers by the properties of the
        /// material's shader.
        /// </summary>
        public bool HasProperty(string n) => true;
        public void CopyPropertiesFromMaterial(Material m) { foreach (var kv in m.props) props[kv.Key] = kv.Value; }
        public void EnableKeyword(string k) => props["kw_" + k] = true;
        public void DisableKeyword(string k) => props.Remove("kw_" + k);
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public int width, height;
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }

    /// <summary>A pixel buffer; EncodeToPNG writes the pixels as plain bytes (no encoder is rebuilt).</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width; this.height = height; this.format = format;
            pixels = new Color[Math.Max(0, width * height)];
        }
        public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        /// <summary>Lays the textures side by side in one row (the padding between) and returns their rects in 0..1.</summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            // maximumAtlasSize is not consulted. For example, two 64×32 textures with padding 2
            // give a 130×32 atlas, and the second rect starts at x 66/130.
            int w = Math.Max(1, textures.Sum(t => t.width) + padding * Math.Max(0, textures.Length - 1)), h = Math.Max(1, textures.Max(t => t.height)), x = 0;
            var rects = new Rect[textures.Length];
            var atlas = new Color[w * h];
            for (int i = 0; i < textures.Length; i++)
            {
                var t = textures[i];
                for (int py = 0; py < t.height; py++) for (int px = 0; px < t.width; px++) atlas[py * w + x + px] = t.GetPixel(px, py);
                rects[i] = new Rect((float)x / w, 0, (float)t.width / w, (float)t.height / h);
                x += t.width + padding;
            }
            width = w; height = h; pixels = atlas;
            return rects;
        }
        public void SetPixels(Color[] c) => pixels = (Color[])c.Clone();
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        /// <summary>
        /// LoadImage leaves the size and pixels as they were and reports success for any non-null
        /// array, whereas Unity decodes PNG or JPG data into the texture and resizes it.
        /// </summary>
        public bool LoadImage(byte[] data) => data != null;
        public byte[] EncodeToPNG() => pixels.SelectMany(c => new[] { (byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255) }).ToArray();
        /// <summary>
        /// JPG output is the same raw RGBA bytes, four per pixel, so a 2×2 texture gives 16 bytes
        /// rather than an encoded image.
        /// </summary>
        public byte[] EncodeToJPG() => EncodeToPNG();
        /// <summary>
        /// A new texture is made on each read, and its pixels are default Color with every channel
        /// 0, not the white texture Unity returns.
        /// </summary>
        public static Texture2D whiteTexture => new Texture2D(4, 4);
    }

    public enum SpriteMeshType { FullRect, Tight }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect, textureRect;
        public Vector2 pivot;
        public Vector4 border;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width, rect.height, 0));
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, textureRect = rect, pivot = pivot };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text)) { }
        public TextAsset(byte[] bytes) { data = bytes; }
        public byte[] bytes => data;
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public override string ToString() => text;
    }

    public class AudioClip : Object { public float length; public int samples, channels = 1, frequency = 44100; }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    /// <summary>Keeps what plays; no sound is made.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time, spatialBlend, minDistance = 1, maxDistance = 500;
        public bool loop, mute, playOnAwake = true;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, because time never advances and no clip ends
        /// here. Unity clears it when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = clip != null; time = 0; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        /// <summary>
        /// One-shot play does nothing and leaves isPlaying unchanged, where Unity plays the clip
        /// over whatever is already playing.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips = new AnimationClip[0]; }
    public class AnimatorOverrideController : RuntimeAnimatorController { }
    public class AnimationClip : Object
    {
        public float length { get; set; } = 1;
        public float frameRate = 30;
        public bool legacy;
        public WrapMode wrapMode;
        public AnimationEvent[] events = new AnimationEvent[0];
        public void AddEvent(AnimationEvent e) => events = events.Concat(new[] { e }).ToArray();
    }
    public class AnimationEvent { public string functionName, stringParameter; public float time, floatParameter; public int intParameter; }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public class AnimatorControllerParameter
    {
        public string name; public AnimatorControllerParameterType type;
        public float defaultFloat; public int defaultInt; public bool defaultBool;
        public int nameHash => name?.GetHashCode() ?? 0;
    }
    public struct AnimatorStateInfo
    {
        internal int hash; internal float time, len;
        public bool IsName(string n) => n.GetHashCode() == hash;
        public float normalizedTime => len <= 0 ? 1 : time / len;
        public float length => len;
        public int shortNameHash => hash;
        public int fullPathHash => hash;
    }

    /// <summary>Keeps parameters, the state played and its time; clips are not evaluated.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;
        public bool applyRootMotion;
        public Avatar avatar;
        public AnimatorCullingMode cullingMode;
        public string currentState;
        float stateStart;
        public AnimatorControllerParameter[] parameters => values.Select(kv => new AnimatorControllerParameter
        {
            name = kv.Key, type = kv.Value is bool ? AnimatorControllerParameterType.Bool : kv.Value is int ? AnimatorControllerParameterType.Int : kv.Value is float ? AnimatorControllerParameterType.Float : AnimatorControllerParameterType.Trigger
        }).ToArray();
        public int parameterCount => values.Count;
        public void SetBool(string n, bool v) => values[n] = v;
        public void SetBool(int id, bool v) => values[id.ToString()] = v;
        public bool GetBool(string n) => values.TryGetValue(n, out var v) && v is bool b && b;
        public void SetFloat(string n, float v) => values[n] = v;
        public void SetFloat(string n, float v, float damp, float dt) => values[n] = v;
        public float GetFloat(string n) => values.TryGetValue(n, out var v) && v is float f ? f : 0;
        public void SetInteger(string n, int v) => values[n] = v;
        public int GetInteger(string n) => values.TryGetValue(n, out var v) && v is int i ? i : 0;
        public void SetTrigger(string n) => values[n] = "trigger";
        public void ResetTrigger(string n) => values.Remove(n);
        public void Play(string state) => Play(state, 0, 0);
        public void Play(string state, int layer) => Play(state, layer, 0);
        public void Play(string state, int layer, float normalizedTime) { currentState = state; stateStart = Time.time; }
        public void Play(int hash, int layer = 0, float normalizedTime = 0) { currentState = hash.ToString(); stateStart = Time.time; }
        public void CrossFade(string state, float t) => Play(state);
        public void CrossFade(string state, float t, int layer) => Play(state);
        public void CrossFadeInFixedTime(string state, float t) => Play(state);
        public void CrossFadeInFixedTime(string state, float t, int layer) => Play(state);
        public void CrossFadeInFixedTime(string state, float t, int layer, float fixedTime) => Play(state);
        public void Rebind() { values.Clear(); currentState = null; }
        public void Update(float dt) { }
        /// <summary>
        /// len is always 1, so normalizedTime is the seconds since Play times speed. For example,
        /// 2.5 s at speed 2 gives 5, where Unity gives a fraction of the state's clip length.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { hash = (currentState ?? "").GetHashCode(), time = (Time.time - stateStart) * speed, len = 1 };
        /// <summary>
        /// Hashes come from string.GetHashCode, not Unity's hash. Since .NET string hashes vary
        /// between processes, they only match other hashes made in the same run.
        /// </summary>
        public static int StringToHash(string n) => n.GetHashCode();
    }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public class Avatar : Object { }
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string n) { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>Keeps play state and settings; no particles are simulated.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public bool isPaused { get; private set; }
        public float time;
        /// <summary>
        /// No particles are ever counted here, while Unity reports the live particles of a playing
        /// system.
        /// </summary>
        public int particleCount => 0;
        public MainModule main => new MainModule(this);
        public float duration { get; set; } = 1;
        public bool loop;
        public float startDelay, startLifetime = 1, startSpeed = 1, startSize = 1, playbackSpeed = 1;
        public Color startColor = Color.white;
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var p in Systems(withChildren)) { p.isPlaying = true; p.isPaused = false; } }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { foreach (var p in Systems(withChildren)) p.isPlaying = false; }
        public void Stop(bool withChildren, ParticleSystemStopBehavior b) => Stop(withChildren);
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { foreach (var p in Systems(withChildren)) p.isPaused = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public struct MainModule
        {
            readonly ParticleSystem p;
            internal MainModule(ParticleSystem p) { this.p = p; }
            public float duration => p.duration;
            public bool loop { get => p.loop; set => p.loop = value; }
            public float simulationSpeed { get => p.playbackSpeed; set => p.playbackSpeed = value; }
            public MinMaxCurve startDelay { get => p.startDelay; set => p.startDelay = value.constant; }
            public MinMaxCurve startLifetime { get => p.startLifetime; set => p.startLifetime = value.constant; }
            public MinMaxCurve startSize { get => p.startSize; set => p.startSize = value.constant; }
            public MinMaxCurve startSpeed { get => p.startSpeed; set => p.startSpeed = value.constant; }
            public MinMaxGradient startColor { get => p.startColor; set => p.startColor = value.color; }
            public ParticleSystemScalingMode scalingMode { get; set; }
        }
        public struct MinMaxCurve
        {
            public float constant, constantMin, constantMax;
            public MinMaxCurve(float c) { constant = constantMin = constantMax = c; }
            public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
        }
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color c) { color = c; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }
    }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public class ParticleSystemRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public float startWidth = 1, endWidth = 1, widthMultiplier = 1;
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true, loop;
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public int numCapVertices, numCornerVertices;
        public void SetPosition(int i, Vector3 p) => points[i] = p;
        public Vector3 GetPosition(int i) => points[i];
        public void SetPositions(Vector3[] p) { positionCount = p.Length; Array.Copy(p, points, p.Length); }
        public int GetPositions(Vector3[] p) { Array.Copy(points, p, Math.Min(p.Length, points.Length)); return points.Length; }
        public void SetVertexCount(int n) => positionCount = n;
        public void SetWidth(float s, float e) { startWidth = s; endWidth = e; }
    }
    public class TrailRenderer : Renderer
    {
        public float time = 5, startWidth = 1, endWidth = 1;
        public bool emitting = true;
        public void Clear() { }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder, sortingLayerID;
        public string sortingLayerName;
        public bool overrideSorting;
        public float planeDistance = 100, scaleFactor = 1;
        public Canvas rootCanvas { get { Canvas c = this; for (var t = transform.parent; t != null; t = t.parent) { var p = t.GetComponent<Canvas>(); if (p != null) c = p; } return c; } }
        public static void ForceUpdateCanvases() { }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }

    public struct UIVertex
    {
        public Vector3 position, normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0, uv1, uv2, uv3;
        public static UIVertex simpleVert => new UIVertex { color = Color.white };
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(ScreenToCanvas(screenPoint));
            // The camera is ignored and the point always counts as on the rect's plane, with the
            // screen mapped as for an overlay canvas. Unity uses cam for camera-space and
            // world-space canvases.
            return true;
        }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = ScreenToCanvas(screenPoint);
            return true;
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) => rect.rect.Contains((Vector2)rect.InverseTransformPoint(ScreenToCanvas(screenPoint)));
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? (Vector2)worldPoint + new Vector2(Screen.width / 2f, Screen.height / 2f) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        // UI world space: the screen's centre is the origin, one unit a pixel.
        static Vector3 ScreenToCanvas(Vector2 s) => new Vector3(s.x - Screen.width / 2f, s.y - Screen.height / 2f, 0);
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; Debug.Log("AndroidJavaObject " + className + ": no Android here"); }
        public void Call(string method, params object[] args) => Debug.Log("AndroidJavaObject.Call " + method + ": no Android here");
        public T Call<T>(string method, params object[] args) { Call(method, args); return default; }
        public T Get<T>(string field) => default;
        // A static object field (such as UnityPlayer.currentActivity) is an object that takes calls and does nothing.
        public T GetStatic<T>(string field) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + field) : default;
        public void CallStatic(string method, params object[] args) => Call(method, args);
        public T CallStatic<T>(string method, params object[] args) { Call(method, args); return default; }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
    public class AndroidJavaProxy { public AndroidJavaProxy(string javaInterface) { } }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static Matrix4x4 matrix { get; set; }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawWireCube(Vector3 c, Vector3 s) { }
        public static void DrawCube(Vector3 c, Vector3 s) { }
        public static void DrawWireSphere(Vector3 c, float r) { }
        public static void DrawSphere(Vector3 c, float r) { }
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
    }
    public class GUIStyleState { public Color textColor; }
    public class GUILayoutOption { }
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        /// <summary>
        /// IMGUI buttons never report a click here and labels draw nothing, whereas Unity returns
        /// true in the event where the button is clicked.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static GUILayoutOption Width(float w) => new GUILayoutOption();
        public static GUILayoutOption Height(float h) => new GUILayoutOption();
    }
    public static class GUI
    {
        public static Color color { get; set; }
        public static void Label(Rect r, string text) { }
        public static void Label(Rect r, string text, GUIStyle style) { }
        public static bool Button(Rect r, string text) => false;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceModel => "stand-in";
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => 24576;
    }

    public static class QualitySettings { public static int vSyncCount { get; set; } public static void SetQualityLevel(int l) { } }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// SetFloat reports success but keeps no value, and no group path ever matches, unlike a Unity
    /// mixer with exposed parameters and groups.
    /// </summary>
    public class AudioMixer : Object { public bool SetFloat(string n, float v) => true; public AudioMixerGroup[] FindMatchingGroups(string path) => new AudioMixerGroup[0]; }
    public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
}

namespace UnityEngine.Serialization
{
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

// Named by a using line; nothing in it is called.
namespace UnityEngine.Networking { static class Names { } }
