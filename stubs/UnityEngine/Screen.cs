// Stand-in for the Unity engine: Screen, whose size a host or test sets (a landscape phone by default).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        /// <summary>Seconds of no input before the screen dims, or a <see cref="SleepTimeout"/> value.</summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
