// Stand-in for the Unity engine: LayerMask, layer names from a small fixed table (built-in layers plus the one the game names).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "Border", 9 },
        };

        /// <summary>The layer index of a name, -1 when no layer has that name.</summary>
        public static int NameToLayer(string layerName) =>
            layerName != null && s_Layers.TryGetValue(layerName, out int layer) ? layer : -1;
    }
}
