// Stand-in for the Unity engine: Animator, keeping its parameters and the state last played (no animation runs).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private sealed class Tables
        {
            public Animator owner;
            // Per layer: the state played, its starting normalized time and the time it was played.
            public Dictionary<int, (int hash, float start, float playedAt)> layers = new Dictionary<int, (int, float, float)>();
            public Dictionary<int, object> parameters = new Dictionary<int, object>();

            public Tables CopyFor(Animator a) => new Tables
            {
                owner = a,
                layers = new Dictionary<int, (int, float, float)>(layers),
                parameters = new Dictionary<int, object>(parameters),
            };
        }

        private Tables m_Tables;

        // Instantiate copies fields as they are, so a copy takes its own tables on first use.
        private Tables State
        {
            get
            {
                if (m_Tables == null) m_Tables = new Tables { owner = this };
                else if (!ReferenceEquals(m_Tables.owner, this)) m_Tables = m_Tables.CopyFor(this);
                return m_Tables;
            }
        }

        public float speed { get; set; } = 1f;

        /// <summary>A fixed hash of a state or parameter name (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }

        public void Play(string stateName) => Play(StringToHash(stateName), 0, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            State.layers[layer < 0 ? 0 : layer] = (stateNameHash, normalizedTime, Time.time);
        }

        /// <summary>
        /// The state last played on the layer. Every state counts as one second long, so one played at
        /// normalized time t reports t + elapsed scaled seconds * speed.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!State.layers.TryGetValue(layerIndex, out var s)) return new AnimatorStateInfo(0, 0f);
            return new AnimatorStateInfo(s.hash, s.start + (Time.time - s.playedAt) * speed);
        }

        public bool IsInTransition(int layerIndex) => false;

        public void StopPlayback() { }

        public void SetTrigger(string name) => State.parameters[StringToHash(name)] = true;

        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetBool(int id, bool value) => State.parameters[id] = value;
        public bool GetBool(int id) => State.parameters.TryGetValue(id, out object v) && v is bool b && b;

        public void SetInteger(string name, int value) => SetInteger(StringToHash(name), value);
        public void SetInteger(int id, int value) => State.parameters[id] = value;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public int GetInteger(int id) => State.parameters.TryGetValue(id, out object v) && v is int i ? i : 0;
    }
}
