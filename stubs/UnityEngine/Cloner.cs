// Stand-in for the cloning behind UnityEngine's Object.Instantiate (no Unity counterpart as a type): copies
// a hierarchy with its components' serialized fields (public or [SerializeField], not [NonSerialized],
// not static/readonly/delegates), remapping object references that point inside the copied hierarchy and
// deep-copying arrays, List<T> and [Serializable] classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        sealed class RefEq : IEqualityComparer<object>
        {
            internal static readonly RefEq Instance = new RefEq();
            public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, bool hasPose, Vector3 position, Quaternion rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (parent == null) parent = null;
            GameObject srcRoot = original as GameObject;
            if ((object)srcRoot == null && original is Component) srcRoot = ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(RefEq.Instance);
            if ((object)srcRoot == null)
            {
                Object copy = (Object)CreateInstance(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            GameObject clone = CloneTree(srcRoot, map, pairs, scripts);
            clone.name = srcRoot.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map, 0);

            Transform t = clone.transform;
            if (hasPose)
            {
                if (parent != null) t.SetParent(parent, false);
                t.position = position;
                t.rotation = rotation;
            }
            else
            {
                // the clone starts at the original's world pose (for a root original that is its local pose)
                if (parent == null || worldPositionStays)
                {
                    t.localPos = srcRoot.transform.position;
                    t.localRot = srcRoot.transform.rotation;
                    t.localScl = srcRoot.transform.lossyScale;
                }
                if (parent != null) t.SetParent(parent, worldPositionStays);
            }

            if (Engine.building) Engine.buildList.AddRange(scripts);
            else
            {
                foreach (MonoBehaviour mb in scripts) mb.deferred = false;
                foreach (MonoBehaviour mb in scripts) Engine.Sync(mb);
            }
            object result;
            return (original is GameObject) ? clone : (map.TryGetValue(original, out result) ? (Object)result : null);
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, List<MonoBehaviour> scripts)
        {
            GameObject g = new GameObject(src.name, src.transform is RectTransform, false);
            g.activeSelfFlag = src.activeSelfFlag;
            g.tag = src.tag;
            g.layer = src.layer;
            g.isStatic = src.isStatic;
            map[src] = g;
            Transform st = src.transform, gt = g.transform;
            map[st] = gt;
            gt.localPos = st.localPos; gt.localRot = st.localRot; gt.localScl = st.localScl;
            pairs.Add(new KeyValuePair<Component, Component>(st, gt));
            foreach (Component c in src.components)
            {
                if (c.destroyed || c is Transform) continue;
                Component n = (Component)CreateInstance(c.GetType());
                MonoBehaviour mb = n as MonoBehaviour;
                if (mb != null) { mb.deferred = true; scripts.Add(mb); }
                g.AttachRaw(n);
                Behaviour sb = c as Behaviour;
                if (sb != null) ((Behaviour)n).SetEnabledSilently(sb.enabled);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in st.children.ToArray())
            {
                if (child.destroyed) continue;
                GameObject cg = CloneTree(child.go, map, pairs, scripts);
                cg.transform.parentTransform = gt;
                gt.children.Add(cg.transform);
            }
            return g;
        }

        internal static object CreateInstance(Type t)
        {
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) return ctor.Invoke(null);
            return RuntimeHelpers.GetUninitializedObject(t);
        }

        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] result;
            if (fieldCache.TryGetValue(type, out result)) return result;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type k = type; k != null && k != typeof(object); k = k.BaseType)
            {
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && IsSerializableField(f)) list.Add(f);
            }
            result = list.ToArray();
            fieldCache[type] = result;
            return result;
        }

        internal static bool IsSerializableType(Type t, int depth)
        {
            if (depth > 3) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // Arrays of arrays and lists of lists pass this check, up to depth 3, and so get
            // deep-copied; Unity does not serialize nested arrays or lists like these.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), depth + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0], depth + 1);
            if (t.IsInterface || t == typeof(object) || t.IsPointer) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            if (t.IsValueType) return true;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                f.SetValue(dst, CopyValue(v, map, depth));
            }
        }

        /// <summary>
        /// A [Serializable] class value is copied as its runtime type, and a null one stays null.
        /// Unity's default serializer writes such a field by its declared type and fills a null one
        /// with a new instance.
        /// </summary>
        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if ((object)o != null)
            {
                object m;
                return map.TryGetValue(o, out m) ? m : o;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            if (depth > 10) return null;
            if (t.IsArray)
            {
                Array a = (Array)v;
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList n = (IList)Activator.CreateInstance(t, src.Count);
                foreach (object e in src) n.Add(CopyValue(e, map, depth + 1));
                return n;
            }
            if (t.IsValueType)
            {
                if (t.Namespace == "UnityEngine") return v;
                object boxed = RuntimeHelpers.GetUninitializedObject(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(boxed, IsSerializableField(f) ? CopyValue(f.GetValue(v), map, depth + 1) : f.GetValue(v));
                return boxed;
            }
            if (!IsSerializableType(t, 0)) return v;
            object copy = CreateInstance(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }

        static bool IsSerializableField(FieldInfo f)
        {
            return !f.IsStatic && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializableType(f.FieldType, 0);
        }
    }
}
