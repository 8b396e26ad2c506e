// Stand-in for the Unity engine: AudioSource, keeping what plays and for how long (no sound).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool m_Playing;
        private float m_StartedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }

        /// <summary>True from Play until Stop, or until the clip's length has passed in real time when not looping.</summary>
        public bool isPlaying =>
            m_Playing && clip != null && (loop || Time.realtimeSinceStartup - m_StartedAt < clip.length);

        public void Play()
        {
            m_Playing = true;
            m_StartedAt = Time.realtimeSinceStartup;
        }

        public void Stop() => m_Playing = false;
    }
}
