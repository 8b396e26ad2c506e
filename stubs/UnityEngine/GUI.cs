// Stand-in for the Unity engine: GUI (immediate-mode debug drawing), drawing nothing.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text) { }
    }
}
