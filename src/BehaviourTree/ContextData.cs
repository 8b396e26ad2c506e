/*
 * Named-value store that a tree's nodes share, used to pass construction arguments and runtime
 * data such as events. A second dictionary kept inside it under one key holds global variables.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BehaviourTree
{
    public class ContextData
    {
        public const string EventKeyName = "Event";
        public const string globalVariableEntryName = "GlobalVariableEntryName";
        private Dictionary<string, object> varialbes;

        /// <summary>
        /// The dictionary is created on the first write; a write replaces any value under the same
        /// name.
        /// </summary>
        public void SetVariable(string name, object value)
        {
            if (varialbes == null)
            {
                varialbes = new Dictionary<string, object>();
            }
            varialbes[name] = value;
        }

        /// <summary>
        /// Missing names and a store never written both return null, which cannot be told apart
        /// from a stored null.
        /// </summary>
        public object GetVariable(string name)
        {
            if (varialbes == null)
            {
                return null;
            }

            if (varialbes.ContainsKey(name))
            {
                return varialbes[name];
            }
            return null;
        }

        /// <summary>
        /// Names shorter than two characters are logged and ignored, for both setting and getting.
        /// </summary>
        public void SetGlobalVariable(string variableName,object value)
        {
            if(variableName == null || variableName.Length <= 1)
            {
                Debug.LogError("Error in set global variable to btree ,variableName is null or <=1");
                return;
            }

            Dictionary<string, object> temp = GetVariable(globalVariableEntryName) as Dictionary<string, object>;
            if (temp == null)
            {
                temp = new Dictionary<string, object>();
                SetVariable(globalVariableEntryName, temp);
            }
            temp[variableName] = value;

        }
        public object GetGlobalVariable(string variableName)
        {
            object returnValue= null;
            if (variableName == null || variableName.Length <= 1)
            {
                Debug.LogError("Error in get global variable to btree ,variableName is null or <=1");
                return null;
            }

            Dictionary<string, object> temp = GetVariable(globalVariableEntryName) as Dictionary<string, object>;
            if (temp == null)
            {
                 return null;
               
            }
          
            temp.TryGetValue(variableName, out returnValue); 
            return returnValue;

        }

    }
}
