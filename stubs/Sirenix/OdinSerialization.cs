// Stand-in for Sirenix.Serialization: the game only imports the namespace; this marker attribute
// (a field serialized by the inspector's own serializer) is what such code would carry.
using System;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class OdinSerializeAttribute : Attribute
    {
    }
}
