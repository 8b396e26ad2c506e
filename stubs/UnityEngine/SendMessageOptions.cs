// Stand-in for the Unity engine: whether SendMessage and friends log an error when nothing receives the message.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }
}
