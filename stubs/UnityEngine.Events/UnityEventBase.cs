// Stand-in for UnityEngine.Events' UnityEventBase and its persistent calls.
// An event holds two kinds of listeners:
// - runtime listeners (AddListener / RemoveListener / RemoveAllListeners): plain delegates in a
//   private, non-serialized list, so Instantiate does NOT copy them (as in the engine);
// - persistent calls (what a scene or prefab file would hold): a serialized List<PersistentCall>
//   naming a target Object and a method, with an optional bool argument. They
//   are cloned by Instantiate (the target is remapped into the clone when it lies inside it) and
//   invoked by reflection. Host/scene code adds them with AddPersistentListener(...).
// Invoke runs the persistent calls first, then the runtime listeners, in the order they were added.
// An exception in a listener propagates to the caller of Invoke (later listeners do not run).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    /// <summary>How a persistent call passes its argument.</summary>
    public enum PersistentListenerMode
    {
        /// <summary>The event's own arguments are passed (the method takes the event's parameter types).</summary>
        EventDefined = 0,
        /// <summary>No argument.</summary>
        Void = 1,
        Bool = 5
    }

    /// <summary>One serialized listener: target Object + method name (+ optional fixed argument).</summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public PersistentListenerMode mode;
        public bool boolArgument;

        [NonSerialized] private MethodInfo cachedMethod;
        [NonSerialized] private Type cachedType;

        internal MethodInfo FindMethod(Type[] eventTypes)
        {
            if (ReferenceEquals(target, null)) return null;
            Type t = target.GetType();
            if (cachedMethod != null && cachedType == t) return cachedMethod;
            Type[] wanted;
            switch (mode)
            {
                case PersistentListenerMode.Void: wanted = new Type[0]; break;
                case PersistentListenerMode.Bool: wanted = new[] { typeof(bool) }; break;
                default: wanted = eventTypes; break;
            }
            for (Type k = t; k != null; k = k.BaseType)
            {
                foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != wanted.Length) continue;
                    bool ok = true;
                    for (int i = 0; i < ps.Length && ok; i++)
                        ok = ps[i].ParameterType.IsAssignableFrom(wanted[i]);
                    if (!ok) continue;
                    cachedMethod = m;
                    cachedType = t;
                    return m;
                }
            }
            return null;
        }

        internal void Invoke(Type[] eventTypes, object[] eventArgs)
        {
            // A destroyed target compares equal to null (engine semantics): the call is skipped.
            if (target == null) return;
            MethodInfo m = FindMethod(eventTypes);
            if (m == null)
            {
                Debug.LogError("UnityEvent: no method " + methodName + " on " + target.GetType().Name + " for a " + mode + " call");
                return;
            }
            object[] args;
            switch (mode)
            {
                case PersistentListenerMode.Void: args = new object[0]; break;
                case PersistentListenerMode.Bool: args = new object[] { boolArgument }; break;
                default: args = eventArgs; break;
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
            }
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        /// <summary>Serialized listeners (cloned and remapped by Instantiate).</summary>
        [SerializeField] public List<PersistentCall> persistentCalls = new List<PersistentCall>();

        // Runtime listeners: not serialized, so a clone starts without them. Lazily created because
        // a cloner may build the event without running its constructor.
        [NonSerialized] private List<Delegate> runtimeListeners;

        /// <summary>The parameter types of this event's Invoke (used to match EventDefined persistent calls).</summary>
        protected abstract Type[] EventTypes { get; }

        protected void AddRuntime(Delegate d)
        {
            if (d == null) return;
            if (runtimeListeners == null) runtimeListeners = new List<Delegate>();
            runtimeListeners.Add(d);
        }

        protected void RemoveRuntime(Delegate d)
        {
            if (d == null || runtimeListeners == null) return;
            int i = runtimeListeners.IndexOf(d);
            if (i >= 0) runtimeListeners.RemoveAt(i);
        }

        /// <summary>Removes every runtime (non-persistent) listener, as in the engine.</summary>
        public void RemoveAllListeners()
        {
            if (runtimeListeners != null) runtimeListeners.Clear();
        }

        /// <summary>Stand-in API: serialized call of target.method() or target.method(eventArgs...).</summary>
        public void AddPersistentListener(Object target, string method)
        {
            AddCall(target, method, PersistentListenerMode.Void, c => { }, true);
        }

        public void AddPersistentListener(Object target, string method, bool argument)
        {
            AddCall(target, method, PersistentListenerMode.Bool, c => c.boolArgument = argument, false);
        }

        private void AddCall(Object target, string method, PersistentListenerMode mode, Action<PersistentCall> setArg, bool voidOrEvent)
        {
            if (target == null) throw new ArgumentNullException("target");
            PersistentCall call = new PersistentCall { target = target, methodName = method, mode = mode };
            setArg(call);
            if (call.FindMethod(EventTypes) == null && voidOrEvent)
            {
                // No parameterless method: take the one matching the event's own arguments.
                call = new PersistentCall { target = target, methodName = method, mode = PersistentListenerMode.EventDefined };
            }
            if (call.FindMethod(EventTypes) == null)
                throw new ArgumentException("No method " + method + " on " + target.GetType().Name + " fits a " + mode + " persistent call");
            if (persistentCalls == null) persistentCalls = new List<PersistentCall>();
            persistentCalls.Add(call);
        }

        /// <summary>Runs the persistent calls, then the runtime listeners (over a snapshot).</summary>
        protected void InvokeAll(object[] args, Action<Delegate> callRuntime)
        {
            if (persistentCalls != null && persistentCalls.Count > 0)
            {
                Type[] types = EventTypes;
                foreach (PersistentCall c in persistentCalls.ToArray())
                    if (c != null) c.Invoke(types, args);
            }
            if (runtimeListeners != null && runtimeListeners.Count > 0)
            {
                foreach (Delegate d in runtimeListeners.ToArray())
                    callRuntime(d);
            }
        }
    }
}
