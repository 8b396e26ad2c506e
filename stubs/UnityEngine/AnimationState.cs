// Stand-in for the Unity engine: AnimationState, the play time of one clip of an Animation.
namespace UnityEngine
{
    public class AnimationState
    {
        private readonly AnimationClip m_Clip;
        private float m_Time;
        private float m_SetAt;
        private bool m_Playing;
        private WrapMode m_WrapMode;

        internal AnimationState(AnimationClip clip) { m_Clip = clip; m_WrapMode = clip.wrapMode; }

        internal AnimationState Copy() => (AnimationState)MemberwiseClone();

        public AnimationClip clip => m_Clip;
        public string name => m_Clip.name;
        public float length => m_Clip.length;
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get => m_WrapMode; set => m_WrapMode = value; }

        /// <summary>Seconds into the clip; it runs on with scaled time while the state plays.</summary>
        public float time
        {
            // A WrapMode.Once state's time here runs on past length, while Unity stops the state
            // and resets its time to the start when the clip ends.
            get => m_Playing ? m_Time + (Time.time - m_SetAt) * speed : m_Time;
            set { m_Time = value; m_SetAt = Time.time; }
        }

        public float normalizedTime
        {
            get => length > 0f ? time / length : 0f;
            set => time = value * length;
        }

        internal bool IsRunning => m_Playing && (m_WrapMode == WrapMode.Loop || time < length);

        internal void Start()
        {
            float t = time;
            if (m_WrapMode != WrapMode.Loop && t >= length) t = 0f;
            m_Playing = true;
            time = t;
        }

        internal void Halt()
        {
            if (m_Playing) m_Time = time;
            m_Playing = false;
        }
    }
}
