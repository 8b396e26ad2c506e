namespace BehaviourTree
{
    /// <summary>
    /// Marks a node that holds child tasks.
    /// </summary>
    public interface IComposite
    {
    }
}
