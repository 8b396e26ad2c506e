// Stand-in for the Unity engine: Behaviour, a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                GameObject go = m_GameObject;
                if (this is MonoBehaviour && go != null && go.m_InScene && !m_Destroyed) EngineLoop.Refresh(go, this);
            }
        }
    }
}
