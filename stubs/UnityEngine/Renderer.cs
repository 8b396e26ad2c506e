// Stand-in for the Unity engine: Renderer, keeping its switches, sorting and material (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_Material;
        private Renderer m_MaterialOwner;

        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        /// <summary>This renderer's own material: made on first use, and a copy made by Instantiate takes its own.</summary>
        public Material material
        {
            get
            {
                if (m_Material == null) m_Material = new Material();
                else if (!ReferenceEquals(m_MaterialOwner, this)) m_Material = new Material(m_Material);
                m_MaterialOwner = this;
                return m_Material;
            }
            set { m_Material = value; m_MaterialOwner = this; }
        }
    }
}
