namespace BehaviourTree
{
    /// <summary>
    /// Makes a fresh action node for one ActionType; BTreeFactory picks the factory.
    /// </summary>
    public interface IActionFactory
    {
        Action CreateAction();
    }
}
