// Stand-in for the engine's UnityEngine.LayerMask (layer bit mask and layer names), written from the public API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        // The engine's built-in layers; a project layer gets the next free index from 8 when first named.
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
        static int nextLayer = 8;

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int l;
            if (!layers.TryGetValue(layerName, out l))
            {
                if (nextLayer > 31) return -1;
                layers[layerName] = l = nextLayer++;
            }
            return l;
        }

        public static string LayerToName(int layer)
        {
            foreach (var kv in layers) if (kv.Value == layer) return kv.Key;
            return "";
        }
    }
}
