// Stand-in for UnityEngine's tags, layers (LayerMask) and sorting layers (SortingLayer): fixed tables of
// the built-in names plus the names the host registers (EngineHost.AddTag / AddLayer).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Tags
    {
        internal static readonly HashSet<string> names = new HashSet<string> { "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController" };
        internal static bool IsDefined(string tag) { return tag != null && names.Contains(tag); }
    }

    [Serializable]
    public struct LayerMask
    {
        [SerializeField] int m_Mask;

        internal static readonly string[] names = DefaultNames();

        static string[] DefaultNames()
        {
            string[] n = new string[32];
            n[0] = "Default"; n[1] = "TransparentFX"; n[2] = "Ignore Raycast"; n[4] = "Water"; n[5] = "UI";
            return n;
        }

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
    }

    public struct SortingLayer
    {
        internal static readonly List<string> names = new List<string> { "Default", "UI" };

        int index;

        /// <summary>
        /// Here id is the position in the names list, whereas in Unity id is a unique identifier
        /// that is not the layer's order.
        /// </summary>
        public int id { get { return index; } }
        public string name { get { return names[index]; } }
        public int value { get { return index; } }
    }
}
