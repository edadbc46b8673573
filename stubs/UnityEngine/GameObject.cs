// Stand-in for UnityEngine's GameObject: a named node of the scene that carries components, with
// SetActive (OnEnable/OnDisable down the hierarchy), tags, layers, component searches, SendMessage and
// the static Find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComp;
        internal bool activeSelfFlag = true;
        internal bool dontDestroyOnLoad;
        internal bool prefabRoot;       // the root of a prefab (EngineHost.NewPrefab): no scene, no life-cycle
        string tagName = "Untagged";
        int layerIndex;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }

        public GameObject(string name, params Type[] components) : this(name, components, false) { }

        internal GameObject(string name, Type[] components, bool prefab)
            : this(name, components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0, prefab)
        {
            if (components != null)
                foreach (Type t in components)
                    if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        internal GameObject(string name, bool rectTransform, bool prefab)
        {
            this.name = name;
            prefabRoot = prefab;
            Transform tr = rectTransform ? new RectTransform() : new Transform();
            AttachRaw(tr);
            transformComp = tr;
            Engine.objects.Add(this);
        }

        internal void AttachRaw(Component c)
        {
            c.go = this;
            components.Add(c);
            Engine.AddComponentRecord(c);
        }

        public Transform transform { get { return transformComp; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfFlag; } }

        // Active in the scene: own flag and every parent's, and not a prefab template.
        public bool activeInHierarchy
        {
            get { return !destroyed && ActiveInTree && !InPrefabSpace; }
        }

        internal bool ActiveInTree
        {
            get
            {
                for (Transform t = transformComp; (object)t != null; t = t.parentTransform)
                    if (!t.go.activeSelfFlag) return false;
                return true;
            }
        }

        internal GameObject Root
        {
            get
            {
                Transform t = transformComp;
                while ((object)t.parentTransform != null) t = t.parentTransform;
                return t.go;
            }
        }

        internal bool InPrefabSpace { get { return Root.prefabRoot; } }

        public bool isStatic { get; set; }

        public void SetActive(bool value)
        {
            // SetActive on a destroyed object does nothing here, whereas Unity throws
            // MissingReferenceException.
            if (destroyed || activeSelfFlag == value) return;
            activeSelfFlag = value;
            Engine.SyncTree(this);
        }

        public string tag
        {
            get { return tagName; }
            set
            {
                if (!Tags.IsDefined(value))
                    throw new UnityException("Tag: " + value + " is not defined. (Register it with EngineHost.AddTag.)");
                tagName = value;
            }
        }

        public bool CompareTag(string tag)
        {
            if (!Tags.IsDefined(tag))
            {
                Debug.LogError("Tag: " + tag + " is not defined.");
                return false;
            }
            return tagName == tag;
        }

        public int layer
        {
            get { return layerIndex; }
            set
            {
                if (value < 0 || value > 31) throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                layerIndex = value;
            }
        }


        // ---- components --------------------------------------------------------------------------------

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (type == typeof(Transform)) return transformComp;
            if (type == typeof(RectTransform))
            {
                if (transformComp is RectTransform) return transformComp;
                Engine.ReplaceWithRectTransform(this);
                return transformComp;
            }
            if (type.IsAbstract) throw new ArgumentException("Cannot add component of abstract type " + type.Name);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type rt in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && GetComponent(rt) == null && !rt.IsAbstract) AddComponent(rt);
            Component c = (Component)Activator.CreateInstance(type, true);
            AttachRaw(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                // While a scene builder is running, the new behaviour is only queued on the build
                // list instead of being synced here. Unity runs Awake, and OnEnable on an active
                // object, inside AddComponent itself.
                if (Engine.building) { mb.deferred = true; Engine.buildList.Add(mb); }
                else Engine.Sync(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (!c.destroyed && c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in components) if (!c.destroyed && c is T) results.Add((T)(object)c);
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            Component c = GetComponentInChildren(typeof(T), includeInactive);
            return c == null ? default(T) : (T)(object)c;
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject g in Engine.Walk(this, includeInactive))
            {
                Component c = g.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (GameObject g in Engine.Walk(this, includeInactive))
                foreach (Component c in g.components) if (!c.destroyed && c is T) results.Add((T)(object)c);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            foreach (GameObject g in Engine.Walk(this, includeInactive))
                foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            Component c = GetComponentInParent(typeof(T));
            return c == null ? default(T) : (T)(object)c;
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transformComp; (object)t != null; t = t.parentTransform)
            {
                if (!t.go.ActiveInTree) continue;
                Component c = t.go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = transformComp; (object)t != null; t = t.parentTransform)
            {
                if (!includeInactive && !t.go.ActiveInTree) continue;
                foreach (Component c in t.go.components) if (!c.destroyed && c is T) list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        // ---- messages ----------------------------------------------------------------------------------

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            for (Transform t = transformComp; (object)t != null; t = t.parentTransform)
                any |= Engine.Send(t.go, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            foreach (GameObject g in Engine.Walk(this, false)) any |= Engine.Send(g, methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // ---- static finds ------------------------------------------------------------------------------

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rootOnly = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject g in Engine.objects)
            {
                if (g.destroyed || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                Transform t = g.transformComp;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parentTransform;
                    if ((object)t == null || t.go.name != parts[i]) { ok = false; break; }
                }
                if (ok && rootOnly && (object)t.parentTransform != null) ok = false;
                if (ok) return g;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            if (!Tags.IsDefined(tag)) throw new UnityException("Tag: " + tag + " is not defined.");
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in Engine.objects)
                if (!g.destroyed && g.activeInHierarchy && g.tagName == tag) list.Add(g);
            return list.ToArray();
        }
    }

    /// <summary>
    /// This derives from Exception directly, whereas Unity's MissingReferenceException derives from
    /// SystemException, so a catch of SystemException will not see this one.
    /// </summary>
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
