// Stand-in for UnityEngine's MonoBehaviour: the script base class. Its messages (Awake, OnEnable, Start,
// Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy) are found by reflection and called by the frame
// loop; it runs coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // life-cycle state
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;
        internal bool deferred;        // created while a scene builder runs: messages wait until it returns
        internal MessageSet messages;

        internal MessageSet Messages
        {
            get
            {
                if (messages == null) messages = MessageSet.For(GetType());
                return messages;
            }
        }

        internal override void OnEnabledChanged() { Engine.Sync(this); }

        public static void print(object message) { Debug.Log(message); }

        // ---- coroutines --------------------------------------------------------------------------------

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!IsAlive(this) || (object)go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                Coroutine dead = new Coroutine(this, routine);
                dead.finished = true;
                return dead;
            }
            Coroutine co = new Coroutine(this, routine);
            Engine.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            if (routine == null) return;
            foreach (Coroutine co in Engine.coroutines.ToArray())
                if (co.owner == this && !co.finished && co.root == routine) co.Stop();
        }

        public void StopAllCoroutines() { Engine.StopCoroutinesOf(this); }

        // ---- Invoke ------------------------------------------------------------------------------------

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.InvokeTimer { owner = this, method = methodName, time = Time.timeAsDouble + Math.Max(0f, time), repeat = -1 });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
            Engine.invokes.Add(new Engine.InvokeTimer { owner = this, method = methodName, time = Time.timeAsDouble + Math.Max(0f, time), repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Engine.InvokeTimer t in Engine.invokes) if (t.owner == this && t.method == methodName) t.cancelled = true;
        }
    }

    // The message methods of one script type, found once by reflection (private ones of base classes too).
    internal sealed class MessageSet
    {
        static readonly Dictionary<Type, MessageSet> cache = new Dictionary<Type, MessageSet>();
        internal MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;

        internal static MessageSet For(Type t)
        {
            MessageSet s;
            if (cache.TryGetValue(t, out s)) return s;
            s = new MessageSet();
            s.Awake = FindMethod(t, "Awake", 0);
            s.OnEnable = FindMethod(t, "OnEnable", 0);
            s.Start = FindMethod(t, "Start", 0);
            s.Update = FindMethod(t, "Update", 0);
            s.LateUpdate = FindMethod(t, "LateUpdate", 0);
            s.FixedUpdate = FindMethod(t, "FixedUpdate", 0);
            s.OnDisable = FindMethod(t, "OnDisable", 0);
            s.OnDestroy = FindMethod(t, "OnDestroy", 0);
            cache[t] = s;
            return s;
        }

        // paramCount -1: any count of 0 or 1
        internal static MethodInfo FindMethod(Type t, string name, int paramCount)
        {
            for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
            {
                foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (paramCount == -1 ? n <= 1 : n == paramCount) return m;
                }
            }
            return null;
        }
    }
}
