// Stand-in for the Unity engine: PlayerPrefs, preferences kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only for the process here, unlike Unity, which saves them to disk
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => s_Values[key] = value;
        public static void SetFloat(string key, float value) => s_Values[key] = value;
        public static void SetString(string key, string value) => s_Values[key] = value;

        public static int GetInt(string key, int defaultValue) => s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) => s_Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue) => s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        internal static void Reset() => s_Values.Clear();
    }
}
