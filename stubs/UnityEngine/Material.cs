// Stand-in for the Unity engine: Material, keeping its colour, render queue and float properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, float> m_Floats;

        /// <summary>
        /// Unity offers no parameterless Material constructor, but this stub does, and it needs no
        /// shader.
        /// </summary>
        public Material() { m_Floats = new Dictionary<string, float>(); }

        public Material(Material source)
        {
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            color = source.color;
            renderQueue = source.renderQueue;
            name = source.name;
        }

        public Color color { get; set; } = Color.white;
        public int renderQueue { get; set; } = 2000;

        public void SetFloat(string propertyName, float value) => m_Floats[propertyName] = value;
        public float GetFloat(string propertyName) => m_Floats.TryGetValue(propertyName, out float v) ? v : 0f;
    }
}
