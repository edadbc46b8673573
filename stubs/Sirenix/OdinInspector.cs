// Stand-in for Sirenix.OdinInspector: the inspector attributes the game's fields carry (they only
// affect an editor, so they hold their arguments and do nothing else) and SerializedScriptableObject,
// which here is a plain ScriptableObject (data is loaded as JSON by Resources.Load).
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public class SerializedScriptableObject : ScriptableObject
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class IndentAttribute : Attribute
    {
        public readonly int IndentLevel;
        public IndentAttribute(int indentLevel = 1) { IndentLevel = indentLevel; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public sealed class InfoBoxAttribute : Attribute
    {
        public readonly string Message;
        public InfoBoxAttribute(string message) { Message = message; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public sealed class HideIfAttribute : Attribute
    {
        public readonly string Condition;
        public HideIfAttribute(string condition) { Condition = condition; }
    }
}
