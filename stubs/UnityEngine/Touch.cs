// Stand-in for the Unity engine: Touch, one finger on the screen (set through Input.SetTouches).
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }
}
