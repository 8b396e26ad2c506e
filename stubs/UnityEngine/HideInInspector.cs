// Stand-in for the Unity engine: HideInInspector, an editor hint with no effect at run time.
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute { }
}
