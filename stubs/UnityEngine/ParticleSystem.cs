// Stand-in for the Unity engine: ParticleSystem, keeping whether it plays and its settings (no particles).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool m_Playing;
        private float m_Time;
        private float m_SetAt;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public float startSize { get; set; } = 1f;
        public bool enableEmission { get; set; } = true;

        /// <summary>Seconds into the cycle; it runs on with scaled time while playing.</summary>
        public float time
        {
            get => m_Playing ? m_Time + (Time.time - m_SetAt) : m_Time;
            set { m_Time = value; m_SetAt = Time.time; }
        }

        /// <summary>True from Play until Stop, or until one duration has passed when not looping.</summary>
        public bool isPlaying => m_Playing && (loop || time < duration);

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                // A finished system starts over; a paused or playing one goes on from where it is.
                float t = ps.time;
                if (!ps.loop && t >= ps.duration) t = 0f;
                ps.m_Playing = true;
                ps.time = t;
            }
        }

        public void Stop() => Stop(true);

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.m_Time = ps.time;
                ps.m_Playing = false;
            }
        }

        public void Clear() => Clear(true);

        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren)) ps.time = 0f;
        }

        public void Simulate(float t) => Simulate(t, true, true);

        /// <summary>Moves the system to a time (from 0 when restart) and leaves it paused there.</summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                float from = restart ? 0f : ps.time;
                ps.m_Playing = false;
                ps.time = from + t;
            }
        }

        private ParticleSystem[] Systems(bool withChildren) =>
            withChildren && gameObject != null ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
    }
}
