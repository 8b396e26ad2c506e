/*
 * Describes an event delivered to a tree; a OneTick event is dropped at the end of the next tree
 * update.
 */
using UnityEngine;
namespace BehaviourTree
{
    public class BTreeEvent
    {
        public const string EventEntryName = "EventEntry";

        public const string EventNameObjBorn = "ObjBorn";

        public const string EventNameObjDie = "ObjDie";
        public enum EventType
        {
            OneTick = 0x01,

        }
        public EventType type;
        public object args;
    }
}
