// Stand-in for the Unity engine: Sprite, a named picture (no pixels).
namespace UnityEngine
{
    public class Sprite : Object { }
}
