// Stand-in for the Unity engine: Application, levels (scenes built by what the host registered), paths and platform state.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static readonly List<string> s_SceneNames = new List<string>();
        // A scene is found by its name whatever the case, as in Unity.
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        static string s_PendingLevel;
        static AsyncOperation s_PendingOperation;

        /// <summary>Not a Unity name: registers how to build the scene of that name, since scenes are not
        /// written. The order of registration gives the level index LoadLevel(int) uses.</summary>
        public static void RegisterScene(string name, Action build)
        {
            if (!s_Scenes.ContainsKey(name)) s_SceneNames.Add(name);
            s_Scenes[name] = build;
        }

        public static string loadedLevelName { get; private set; } = "";
        static int s_LoadedLevel = -1;

        // The load happens between frames, as in Unity: what is not kept with DontDestroyOnLoad is destroyed,
        // the scene is built, and OnLevelWasLoaded is sent to the kept and the new objects.
        public static void LoadLevel(string name)
        {
            // The engine reads the name as a C string: a name taken from a fixed-size table field ends at its first NUL.
            int end = name.IndexOf('\0');
            if (end >= 0) name = name.Substring(0, end);
            if (!s_Scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            s_PendingLevel = s_SceneNames.Find(n => s_Scenes.Comparer.Equals(n, name));   // the scene's own name
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= s_SceneNames.Count)
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            LoadLevel(s_SceneNames[index]);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            LoadLevel(name);
            if (s_PendingLevel != null && s_Scenes.Comparer.Equals(s_PendingLevel, name)) s_PendingOperation = op;
            else op.Complete();
            return op;
        }

        internal static void PerformPendingLoad()
        {
            string name = s_PendingLevel;
            if (name == null) return;
            AsyncOperation op = s_PendingOperation;
            s_PendingLevel = null;
            s_PendingOperation = null;
            foreach (GameObject go in EngineLoop.SceneObjects().ToArray())
                if (go.transform.m_Parent == null && !go.m_KeepOnLoad) Object.DestroyNow(go);
            loadedLevelName = name;
            s_LoadedLevel = s_SceneNames.IndexOf(name);
            Time.s_LevelLoadTime = Time.s_Time;
            s_Scenes[name]();
            op?.Complete();
            EngineLoop.SendToAll("OnLevelWasLoaded", s_LoadedLevel);
        }

        internal static void Reset()
        {
            s_SceneNames.Clear();
            s_Scenes.Clear();
            s_PendingLevel = null;
            s_PendingOperation = null;
            loadedLevelName = "";
            s_LoadedLevel = -1;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");

        // A folder beside the running assembly, made on first use.
        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(dataPath, "PersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The setter is not Unity's: a host or test sets what the platform reports.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        // No browser here: the URL is only logged.
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary>Set by Quit; a host's frame loop stops when it is set (not a Unity name).</summary>
        public static bool quitRequested { get; private set; }

        public static void Quit() => quitRequested = true;
    }
}
