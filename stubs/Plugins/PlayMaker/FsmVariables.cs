// Stand-in for PlayMaker's variable table of an FSM (HutongGames.PlayMaker.FsmVariables).
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
    /// <summary>The FSM's named variables; asking for a name it lacks adds it, so actions and game code share one object.</summary>
    public class FsmVariables
    {
        private readonly Dictionary<string, NamedVariable> variables = new Dictionary<string, NamedVariable>();

        public FsmBool GetFsmBool(string name) => Get<FsmBool>(name);

        public FsmInt GetFsmInt(string name) => Get<FsmInt>(name);

        private T Get<T>(string name) where T : NamedVariable, new()
        {
            NamedVariable variable;
            if (!variables.TryGetValue(name, out variable) || !(variable is T))
            {
                variable = new T { Name = name };
                variables[name] = variable;
            }
            return (T)variable;
        }
    }
}
