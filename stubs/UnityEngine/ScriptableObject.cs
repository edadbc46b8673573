// Stand-in for UnityEngine's ScriptableObject: a data object outside the scene, made with CreateInstance
// (which calls its Awake and OnEnable, if declared) or loaded by Resources.Load.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public ScriptableObject() { }

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = CreateRaw(type);
            so.RunMessage("Awake");
            so.RunMessage("OnEnable");
            return so;
        }

        internal static ScriptableObject CreateRaw(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            return so;
        }

        internal void RunMessage(string message)
        {
            for (Type k = GetType(); k != null && k != typeof(ScriptableObject); k = k.BaseType)
            {
                MethodInfo m = k.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { Engine.Call(this, m); return; }
            }
        }
    }
}
