// Stand-in for the Unity engine: AsyncOperation, the progress of an asynchronous level load that a coroutine may yield on.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }

        internal void Complete() => isDone = true;
    }
}
