// Stand-in for the Unity engine: Animation (legacy), keeping which clip plays and for how long (nothing is posed).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private sealed class Tables
        {
            public Animation owner;
            public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

            public Tables CopyFor(Animation a)
            {
                var t = new Tables { owner = a };
                foreach (var kv in states) t.states[kv.Key] = kv.Value.Copy();
                return t;
            }
        }

        private Tables m_Tables;
        private AnimationClip m_Clip;

        // Instantiate copies fields as they are, so a copy takes its own states on first use.
        private Dictionary<string, AnimationState> States
        {
            get
            {
                if (m_Tables == null) m_Tables = new Tables { owner = this };
                else if (!ReferenceEquals(m_Tables.owner, this)) m_Tables = m_Tables.CopyFor(this);
                return m_Tables.states;
            }
        }

        public AnimationClip clip { get => m_Clip; set => m_Clip = value; }
        public bool playAutomatically { get; set; } = true;

        /// <summary>The state of the named clip; a clip not seen before is a blank placeholder of length 0.</summary>
        public AnimationState this[string name]
        {
            get
            {
                if (name == null) return null;
                if (!States.TryGetValue(name, out AnimationState s))
                {
                    AnimationClip c = m_Clip != null && m_Clip.name == name ? m_Clip : new AnimationClip { name = name };
                    States[name] = s = new AnimationState(c);
                }
                return s;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in States.Values)
                    if (s.IsRunning) return true;
                return false;
            }
        }

        public bool Play() => m_Clip != null && Play(m_Clip.name);

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in States.Values)
                if (s != state) s.Halt();
            state.Start();
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in States.Values) { s.Halt(); s.time = 0f; }
        }

        public void Rewind()
        {
            foreach (AnimationState s in States.Values) s.time = 0f;
        }

        // Nothing is posed.
        public void Sample() { }
    }
}
