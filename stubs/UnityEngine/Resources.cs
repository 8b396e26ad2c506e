// Stand-in for the Unity engine: Resources, assets by path: files under Resources/ beside the running assembly, registered prefabs, blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static readonly string[] s_TextExtensions = { ".bytes", ".txt", ".xml", ".json" };

        /// <summary>Not a Unity name: makes <paramref name="asset"/> what Load answers for that path (case-insensitive).
        /// A GameObject given here leaves the scene and becomes a prefab template, stored active as a prefab is
        /// saved: Instantiate makes live copies. Build it inactive (SetActive(false) before AddComponent) so
        /// that no script wakes on the template itself.</summary>
        public static void Register(string path, Object asset)
        {
            GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go != null && go.m_InScene)
            {
                go.transform.parent = null;
                go.LeaveScene();
                go.m_ActiveSelf = true;
            }
            s_Registered[Normalize(path)] = asset;
        }

        internal static void Reset()
        {
            s_Registered.Clear();
            s_Loaded.Clear();
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // A registered asset first; then a file (read as a TextAsset); then, for a GameObject or art,
        // a blank placeholder of the requested kind (a GameObject when no type is asked for). The same
        // path and kind give the same object each time.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            string key = Normalize(path);
            Type type = systemTypeInstance ?? typeof(Object);
            if (s_Registered.TryGetValue(key, out Object registered))
            {
                if (type.IsInstanceOfType(registered)) return registered;
                if (registered is GameObject rg && typeof(Component).IsAssignableFrom(type)) return rg.GetComponent(type);
            }
            bool untyped = type == typeof(Object);
            if (s_Loaded.TryGetValue(key + "|" + (untyped ? typeof(TextAsset) : type).FullName, out Object loaded)) return loaded;
            if (untyped && s_Loaded.TryGetValue(key + "|" + typeof(GameObject).FullName, out loaded)) return loaded;
            string file = untyped || type == typeof(TextAsset) ? FindFile(key) : null;
            Type kind = file != null ? typeof(TextAsset) : untyped ? typeof(GameObject) : type;
            string name = key.Substring(key.LastIndexOf('/') + 1);
            Object result = null;
            if (file != null)
                result = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
            else if (kind == typeof(GameObject))
                result = new GameObject(name, true, detached: true);
            else if (kind != typeof(TextAsset) && !kind.IsAbstract && typeof(Object).IsAssignableFrom(kind) && !typeof(Component).IsAssignableFrom(kind))
            {
                result = (Object)Object.NewInstance(kind);
                result.name = name;
            }
            if (result != null) s_Loaded[key + "|" + kind.FullName] = result;
            return result;
        }

        static string Normalize(string path) => path.Replace('\\', '/').Trim('/');

        // The file whose name without extension matches the path's last part, matching each folder and the name
        // without regard to case; a text extension is preferred.
        static string FindFile(string key)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] parts = key.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (!Directory.Exists(dir)) return null;
                string next = null;
                foreach (string d in Directory.GetDirectories(dir))
                {
                    if (string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) { next = d; break; }
                }
                if (next == null) return null;
                dir = next;
            }
            if (!Directory.Exists(dir)) return null;
            string last = parts[parts.Length - 1];
            string found = null;
            foreach (string f in Directory.GetFiles(dir))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), last, StringComparison.OrdinalIgnoreCase)) continue;
                if (Array.IndexOf(s_TextExtensions, Path.GetExtension(f).ToLowerInvariant()) >= 0) return f;
                if (found == null && !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) found = f;
            }
            return found;
        }
    }
}
