// Stand-in for the Unity engine: AnimatorStateInfo, the state an Animator layer is in.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int m_NameHash;
        private readonly float m_NormalizedTime;

        internal AnimatorStateInfo(int nameHash, float normalizedTime) { m_NameHash = nameHash; m_NormalizedTime = normalizedTime; }

        public int nameHash => m_NameHash;
        public float normalizedTime => m_NormalizedTime;

        public bool IsName(string name) => name != null && Animator.StringToHash(name) == m_NameHash;

        // States carry no tags without the controller asset.
        public bool IsTag(string tag) => false;
    }
}
