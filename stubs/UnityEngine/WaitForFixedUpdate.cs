// Stand-in for the Unity engine: WaitForFixedUpdate, a coroutine wait until after the next FixedUpdate.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
