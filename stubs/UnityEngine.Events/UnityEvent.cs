// Stand-in for UnityEngine.Events' UnityEvent and UnityEvent<T0>: runtime listeners plus
// serialized persistent calls (see UnityEventBase).
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        private static readonly Type[] types = new Type[0];
        protected override Type[] EventTypes { get { return types; } }

        public void AddListener(UnityAction call) { AddRuntime(call); }
        public void RemoveListener(UnityAction call) { RemoveRuntime(call); }

        public void Invoke()
        {
            InvokeAll(new object[0], d => ((UnityAction)d)());
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        private static readonly Type[] types = { typeof(T0) };
        protected override Type[] EventTypes { get { return types; } }

        /// <summary>
        /// Unlike Unity's UnityEvent&lt;T0&gt;, this stub has no RemoveListener; only
        /// RemoveAllListeners drops runtime listeners.
        /// </summary>
        public void AddListener(UnityAction<T0> call) { AddRuntime(call); }

        public void Invoke(T0 arg0)
        {
            InvokeAll(new object[] { arg0 }, d => ((UnityAction<T0>)d)(arg0));
        }
    }
}
