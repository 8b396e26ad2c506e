// Stand-in for the Unity engine: Texture, a named picture of a given size.
namespace UnityEngine
{
    public class Texture : Object
    {
        private protected int m_Width, m_Height;

        public int width => m_Width;
        public int height => m_Height;
    }
}
