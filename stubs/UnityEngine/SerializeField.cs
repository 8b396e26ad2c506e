// Stand-in for the Unity engine: SerializeField, marks a non-public field as saved (and copied by Instantiate).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
