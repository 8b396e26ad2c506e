// Stand-in for the Unity engine: AudioClip, a named sound with a length in seconds (no samples).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }
}
