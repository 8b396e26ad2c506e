// Stand-in for the Unity engine: AndroidJavaObject; there is no Java side here, so nothing is found or called.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public T GetStatic<T>(string fieldName) => default;

        public void CallStatic(string methodName, params object[] args) { }

        public void Dispose() { }
    }
}
