// Stand-in engine plumbing (no Unity counterpart): lists of the live components of a type, in creation
// order, for the other stand-ins (physics bodies, UI listing). Callers check activeInHierarchy/enabled.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Registry
    {
        sealed class Entry
        {
            internal int version = -1;
            internal List<Component> items = new List<Component>();
        }

        static readonly Dictionary<Type, Entry> cache = new Dictionary<Type, Entry>();

        internal static List<T> Live<T>() where T : Component
        {
            Entry e;
            if (!cache.TryGetValue(typeof(T), out e)) { e = new Entry(); cache[typeof(T)] = e; }
            if (e.version != Engine.registryVersion)
            {
                e.items.Clear();
                foreach (Component c in Engine.LiveComponents()) if (c is T) e.items.Add(c);
                e.version = Engine.registryVersion;
            }
            List<T> list = new List<T>(e.items.Count);
            foreach (Component c in e.items) if (!c.destroyed && !c.go.destroyed) list.Add((T)c);
            return list;
        }
    }
}
