namespace BehaviourTree
{
    /// <summary>
    /// Marks a node that tests a condition rather than acting.
    /// </summary>
    public interface ICondition
    {
    }
}
