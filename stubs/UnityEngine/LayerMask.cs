// Stand-in for the Unity engine: LayerMask. Layer names are Unity's built-in ones plus the names
// the client asks for, each new name given the next free layer (8..31) on first use.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] s_names = new string[32];
        private int m_Mask;

        static LayerMask()
        {
            s_names[0] = "Default"; s_names[1] = "TransparentFX"; s_names[2] = "Ignore Raycast";
            s_names[4] = "Water"; s_names[5] = "UI";
        }

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (s_names)
            {
                for (int i = 0; i < 32; i++) if (s_names[i] == layerName) return i;
                for (int i = 8; i < 32; i++) if (s_names[i] == null) { s_names[i] = layerName; return i; }
            }
            return -1;
        }

        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? s_names[layer] ?? "" : ""; }

    }
}
