// Stand-in for UnityEngine's tags, layers (LayerMask) and sorting layers (SortingLayer): fixed tables of
// the built-in names plus the names the host registers (EngineHost.AddTag / AddLayer / AddSortingLayer).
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

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < 32; i++) if (names[i] != null && names[i] == layerName) return i;
            return -1;
        }

        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? (names[layer] ?? "") : ""; }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) mask |= 1 << l;
            }
            return mask;
        }
    }

    public struct SortingLayer
    {
        internal static readonly List<string> names = new List<string> { "Default", "UI" };

        int index;

        public int id { get { return index; } }
        public string name { get { return names[index]; } }
        public int value { get { return index; } }

        public static SortingLayer[] layers
        {
            get
            {
                SortingLayer[] a = new SortingLayer[names.Count];
                for (int i = 0; i < a.Length; i++) a[i].index = i;
                return a;
            }
        }

        public static int NameToID(string name) { int i = names.IndexOf(name); return i < 0 ? 0 : i; }
        public static string IDToName(int id) { return id >= 0 && id < names.Count ? names[id] : "<unknown layer>"; }
        public static int GetLayerValueFromName(string name) { return NameToID(name); }
        public static bool IsValid(int id) { return id >= 0 && id < names.Count; }
    }
}
