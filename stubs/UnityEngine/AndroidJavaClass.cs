// Stand-in for the Unity engine: AndroidJavaClass, a Java class looked up by name (no Java side here).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
