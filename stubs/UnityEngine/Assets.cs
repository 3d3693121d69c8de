// Stand-in for Unity's asset loading (AssetBundle, Resources). An asset bundle is a folder; an
// asset is a file in it: .txt/.bytes/.json load as TextAsset, .prefab as a GameObject read from
// the plain prefab format below, and art (sprites, textures, materials, clips, fonts, ...) is a
// blank placeholder of the type asked for, named after the file.
//
// Prefab format, one line a GameObject, parents before children:
//   PATH [inactive] [Component{field=value; field=value}] ...
// PATH is the object's path from the prefab root (the root is the first line's path). Lines
// starting with # are comments. A component is named by its type's name; fields and properties
// take: text (\n for a line break), numbers, true/false, enum names, "x,y[,z]" vectors, "r,g,b[,a]"
// colours, an object of the prefab by its path ("." is the root; for a component field, the
// component of that type on it), an asset as "@bundle/path/name.ext", and lists as
// [item, item] where a class item is {field=value; ...}.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string folder;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // A folder that is not there is an empty bundle, so that missing art still loads as a placeholder.
        public static AssetBundle LoadFromFile(string path) => new AssetBundle { folder = path, name = Path.GetFileName(path) };

        public T LoadAsset<T>(string assetName) where T : Object => (T)LoadAsset(assetName, typeof(T));
        /// <summary>
        /// An asset the folder lacks gives null only for text, prefabs and components; any other
        /// type gives a blank placeholder, whereas Unity's LoadAsset returns null for every asset
        /// the bundle does not hold.
        /// </summary>
        public Object LoadAsset(string assetName, Type type)
        {
            if (loaded.TryGetValue(assetName + "|" + type.Name, out var o) && o != null) return o;
            o = AssetFiles.Load(Path.Combine(folder, assetName), type);
            if (o != null) loaded[assetName + "|" + type.Name] = o;
            return o;
        }
        public bool Contains(string assetName) => File.Exists(Path.Combine(folder, assetName));
        /// <summary>
        /// Gives the bare names of the files at the folder's top level, unlike Unity, which gives
        /// each asset's full path in lower case.
        /// </summary>
        public string[] GetAllAssetNames() => Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
        /// <summary>
        /// The argument is ignored and only the cache is cleared, so objects already loaded live
        /// on, unlike Unity, where true destroys every object loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { loaded.Clear(); }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        /// <summary>
        /// When no file matches the path, art types still give a named placeholder, unlike Unity's
        /// Resources.Load, which returns null for a missing asset.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            var dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return AssetFiles.Load(file ?? Path.Combine(dir, Path.GetFileName(path)), type);
        }
        /// <summary>
        /// Returns an operation that frees nothing, whereas Unity unloads assets that are no longer
        /// referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}

namespace UnityEngine.StandIn
{
    public static class AssetFiles
    {
        static readonly string[] textExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv" };

        public static Object Load(string file, Type type)
        {
            var ext = Path.GetExtension(file).ToLowerInvariant();
            if (type == typeof(GameObject) || (type == typeof(Object) && ext == ".prefab"))
                return File.Exists(file) ? Prefab.Load(file) : null;
            if (typeof(Component).IsAssignableFrom(type))
                return File.Exists(file) ? Prefab.Load(file).GetComponent(type) : null;
            if (type == typeof(TextAsset) || (type == typeof(Object) && textExtensions.Contains(ext)))
                return File.Exists(file) ? new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) } : null;
            // Art: a blank placeholder, whether or not a file stands there.
            var t = type == typeof(Object) ? typeof(Texture2D) : type;
            Object o = t == typeof(Texture2D) ? new Texture2D(4, 4) : t == typeof(Material) ? new Material((Shader)null) : (Object)Activator.CreateInstance(t, true);
            if (o is Sprite s) s.texture = new Texture2D(4, 4);
            o.name = Path.GetFileNameWithoutExtension(file);
            return o;
        }
    }

    public static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                t = all.FirstOrDefault(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
                if (t != null) break;
            }
            return types[name] = t;
        }

        /// <summary>Reads a prefab file into an asset GameObject (inactive until instantiated).</summary>
        public static GameObject Load(string file)
        {
            GameObject root = null;
            var objects = new Dictionary<string, GameObject>();
            var pending = new List<(Component c, string field, string value)>();
            foreach (var raw in File.ReadAllLines(file))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var tokens = Tokens(line);
                var path = tokens[0];
                int slash = path.LastIndexOf('/');
                var go = new GameObject(slash < 0 ? path : path.Substring(slash + 1));
                if (root == null) { root = go; go.isAsset = true; objects["."] = go; }
                else
                {
                    var parentPath = slash < 0 ? "." : path.Substring(0, slash);
                    var rel = Relative(root, parentPath);
                    if (!objects.TryGetValue(rel, out var parent)) throw new FormatException($"{file}: no parent for {path}");
                    go.transform.SetParent(parent.transform, false);
                }
                objects[Relative(root, path)] = go;
                foreach (var tok in tokens.Skip(1))
                {
                    if (tok == "inactive") { go.activeSelfField = false; continue; }
                    int b = tok.IndexOf('{');
                    var typeName = b < 0 ? tok : tok.Substring(0, b);
                    var type = FindType(typeName) ?? throw new FormatException($"{file}: no component type {typeName}");
                    var c = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                    if (b >= 0)
                        foreach (var assign in Split(tok.Substring(b + 1, tok.Length - b - 2), ';'))
                        {
                            int eq = assign.IndexOf('=');
                            if (eq > 0) pending.Add((c, assign.Substring(0, eq).Trim(), assign.Substring(eq + 1).Trim()));
                        }
                }
            }
            foreach (var (c, field, value) in pending) Assign(c, field, value, objects, file);
            foreach (var r in root.GetComponentsInChildren<ISerializationCallbackReceiver>(true)) r.OnAfterDeserialize();
            return root;
        }

        static string Relative(GameObject root, string path)
        {
            if (path == "." || path == root.name) return ".";
            return path.StartsWith(root.name + "/") ? path.Substring(root.name.Length + 1) : path;
        }

        static void Assign(object target, string name, string value, Dictionary<string, GameObject> objects, string file)
        {
            var t = target.GetType();
            const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var bt = t; bt != null; bt = bt.BaseType)
            {
                var field = bt.GetField(name, f | BindingFlags.DeclaredOnly);
                if (field != null) { field.SetValue(target, Convert(value, field.FieldType, objects, file)); return; }
                var prop = bt.GetProperty(name, f | BindingFlags.DeclaredOnly);
                if (prop != null && prop.CanWrite) { prop.SetValue(target, Convert(value, prop.PropertyType, objects, file)); return; }
            }
            throw new FormatException($"{file}: {t.Name} has no field {name}");
        }

        static object Convert(string v, Type type, Dictionary<string, GameObject> objects, string file)
        {
            var inv = CultureInfo.InvariantCulture;
            float[] F() => v.Split(',').Select(x => float.Parse(x.Trim(), inv)).ToArray();
            if (type == typeof(string)) return v.Replace("\\n", "\n");
            if (type == typeof(int)) return int.Parse(v, inv);
            if (type == typeof(long)) return long.Parse(v, inv);
            if (type == typeof(float)) return float.Parse(v, inv);
            if (type == typeof(bool)) return bool.Parse(v);
            if (type.IsEnum) return Enum.Parse(type, v);
            if (type == typeof(Vector2)) { var a = F(); return new Vector2(a[0], a[1]); }
            if (type == typeof(Vector3)) { var a = F(); return new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0); }
            if (type == typeof(Color)) { var a = F(); return new Color(a[0], a[1], a[2], a.Length > 3 ? a[3] : 1); }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (v.StartsWith("@")) return AssetFiles.Load(Path.Combine(Application.dataPath, "res", v.Substring(1)), type);
                if (!objects.TryGetValue(v, out var go)) throw new FormatException($"{file}: no object {v}");
                if (type == typeof(GameObject) || type == typeof(Object)) return go;
                return go.GetComponent(type) ?? throw new FormatException($"{file}: no {type.Name} on {v}");
            }
            if (v.StartsWith("["))
            {
                var items = Split(v.Substring(1, v.Length - 2), ',');
                var elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
                foreach (var item in items) list.Add(Convert(item, elem, objects, file));
                if (!type.IsArray) return list;
                var arr = Array.CreateInstance(elem, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            if (v.StartsWith("{"))
            {
                var o = Activator.CreateInstance(type, true);
                foreach (var assign in Split(v.Substring(1, v.Length - 2), ';'))
                {
                    int eq = assign.IndexOf('=');
                    if (eq > 0) Assign(o, assign.Substring(0, eq).Trim(), assign.Substring(eq + 1).Trim(), objects, file);
                }
                return o;
            }
            throw new FormatException($"{file}: cannot read '{v}' as {type.Name}");
        }

        /// <summary>Splits at separators outside brackets and braces.</summary>
        static List<string> Split(string s, char sep)
        {
            var parts = new List<string>(); int depth = 0; var cur = new StringBuilder();
            foreach (var ch in s)
            {
                if (ch == '{' || ch == '[') depth++;
                if (ch == '}' || ch == ']') depth--;
                if (ch == sep && depth == 0) { parts.Add(cur.ToString().Trim()); cur.Clear(); continue; }
                cur.Append(ch);
            }
            if (cur.ToString().Trim().Length > 0) parts.Add(cur.ToString().Trim());
            return parts;
        }

        /// <summary>Splits a line at spaces outside braces and brackets.</summary>
        static List<string> Tokens(string line)
        {
            var parts = new List<string>(); int depth = 0; var cur = new StringBuilder();
            foreach (var ch in line)
            {
                if (ch == '{' || ch == '[') depth++;
                if (ch == '}' || ch == ']') depth--;
                if (char.IsWhiteSpace(ch) && depth == 0) { if (cur.Length > 0) { parts.Add(cur.ToString()); cur.Clear(); } continue; }
                cur.Append(ch);
            }
            if (cur.Length > 0) parts.Add(cur.ToString());
            return parts;
        }
    }
}
