// Stand-in for the Unity engine: Time, the frame clock (advanced by EngineLoop.Step, not by the wall clock).
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_DeltaTime;
        internal static double s_UnscaledDeltaTime;
        internal static double s_Realtime;
        internal static double s_FixedTime;
        internal static double s_LevelLoadTime;
        internal static int s_FrameCount;
        internal static bool s_InFixedUpdate;
        static float s_TimeScale = 1f;

        // Inside FixedUpdate time and deltaTime read as the fixed step's, as in Unity.
        public static float time => (float)(s_InFixedUpdate ? s_FixedTime : s_Time);
        public static float deltaTime => s_InFixedUpdate ? fixedDeltaTime : (float)s_DeltaTime;
        /// <summary>
        /// smoothDeltaTime here is just deltaTime with no smoothing, unlike Unity, which averages
        /// deltaTime over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float unscaledDeltaTime => (float)s_UnscaledDeltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup => (float)s_Realtime;
        public static int frameCount => s_FrameCount;
        public static float timeSinceLevelLoad => (float)(s_Time - s_LevelLoadTime);

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = value < 0f ? 0f : value;
        }

        internal static void Advance(float dt)
        {
            s_UnscaledDeltaTime = dt;
            s_DeltaTime = dt * (double)s_TimeScale;
            s_Time += s_DeltaTime;
            s_Realtime += dt;
            s_FrameCount++;
        }

        internal static void Reset()
        {
            s_Time = s_DeltaTime = s_UnscaledDeltaTime = s_Realtime = s_FixedTime = s_LevelLoadTime = 0;
            s_FrameCount = 0;
            s_InFixedUpdate = false;
            s_TimeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
