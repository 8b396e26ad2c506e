// Stand-in for the Unity engine: AnimationClip, a named clip with a length in seconds (no curves).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }
}
