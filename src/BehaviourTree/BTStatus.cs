namespace BehaviourTree
{
    /// <summary>
    /// Result of one Process step of a behaviour-tree node. Invalid marks a node that has not run
    /// since its last Reset.
    /// </summary>
    public enum BTStatus
    {
        Invalid = 0,
        Success = 1,
        Failure = 2,
        Running = 3,
    }
}
