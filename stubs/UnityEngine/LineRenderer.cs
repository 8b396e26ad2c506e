// Stand-in for the Unity engine: LineRenderer, keeping its points.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        private Vector3[] m_Positions = new Vector3[2];

        public void SetVertexCount(int count)
        {
            var p = new Vector3[System.Math.Max(0, count)];
            System.Array.Copy(m_Positions, p, System.Math.Min(p.Length, m_Positions.Length));
            m_Positions = p;
        }

        public void SetPosition(int index, Vector3 position)
        {
            // Instantiate copies fields as they are: a copy takes its own array before writing.
            m_Positions = (Vector3[])m_Positions.Clone();
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index) => m_Positions[index];
    }
}
