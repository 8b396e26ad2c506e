/*
 * Condition that succeeds on ticks where a named event is present in the shared context's event
 * entry, and fails otherwise, including before any event has been sent.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BehaviourTree
{
    public class CondOnEvent : Condition
    {
        private string  eventName  = null;
        
        public override bool Initiate(ContextData context)
        {
            base.Initiate(context);
            // The name is copied at Initiate, so the key must be set just before this node is
            // created; later changes to the key do not affect it.
            eventName = contextData.GetVariable(BTSerialization.EventArgName) as string;
            if(eventName == null)
            {
                Debug.LogError("Error in CondOnEvent initiate, can't find event name in context");
                return false;
            }
            return true;
        }

        public override void Reset()
        {
            
        }

        public override BTStatus Process()
        {
            Dictionary<string, BTreeEvent> eventEntry = contextData.GetVariable("EventEntry") as Dictionary<string, BTreeEvent>;
            if(eventEntry == null)
            {
                return BTStatus.Failure;
            }
            if (eventEntry.ContainsKey(eventName))
            {
                return BTStatus.Success;
            }
             
            return BTStatus.Failure;
        }

    }
}
