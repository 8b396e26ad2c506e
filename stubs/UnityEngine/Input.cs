// Stand-in for the Unity engine: Input, whose state a host or test sets (nothing pressed by default).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Keys and mouse buttons held, and the frame each last went down or up.
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        private static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }

        public static bool anyKey => s_Held.Count > 0;

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_DownFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => s_UpFrame.TryGetValue(key, out int f) && f == Time.frameCount;

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out float v) ? v : 0f;

        public static int touchCount => s_Touches.Length;
        public static Touch GetTouch(int index) => s_Touches[index];

        // ---- Set by the host or a test (not part of the engine's names) ----

        /// <summary>
        /// Presses or releases a key. GetKeyDown / GetKeyUp answer true during the frame of the change:
        /// the running frame when called from a script, else the next frame EngineLoop runs.
        /// </summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            int frame = EngineLoop.s_InFrame ? Time.frameCount : Time.frameCount + 1;
            if (pressed && s_Held.Add(key)) s_DownFrame[key] = frame;
            else if (!pressed && s_Held.Remove(key)) s_UpFrame[key] = frame;
        }

        public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);

        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;

        public static void SetTouches(params Touch[] touches) => s_Touches = touches ?? new Touch[0];

        /// <summary>Releases everything: no key, button, axis or touch.</summary>
        public static void Reset()
        {
            s_Held.Clear();
            s_DownFrame.Clear();
            s_UpFrame.Clear();
            s_Axes.Clear();
            s_Touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }
}
