/*
 * Runs a behaviour tree one tick at a time and delivers named events to it. The tree owns a
 * context that its nodes share; events sent through SendEvent are stored there under the
 * EventEntry key, read by CondOnEvent during the next Update, and removed at the end of that
 * Update when they are one-tick events.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace BehaviourTree
{
    public class BTree
    {
        /// <summary>
        /// Starts as Failure so the first Update resets the tree.
        /// </summary>
        private BTStatus curStatus = BTStatus.Failure;

        public  Composite entry { get; set; }

        private ContextData context { get; set; }

        public BTree()
        {

        }
        public bool Initiate(int tankid, ContextData context)
        {
            if(context == null)
            {
                this.context = new ContextData();
            }
            else
            {
                this.context = context;
            }
            entry = new Sequence();
            // The tree's own context is passed here, so the entry shares it even when the
            // argument was null.
            entry.Initiate(this.context);
            return true;
        }
        public void Update()
        {
            if (entry != null)
            {
                // A tree that finished last tick, or never ran, restarts from a reset state; a
                // Running tree resumes where its nodes left off.
                if (curStatus != BTStatus.Running)
                {
                    entry.Reset();
                }
                curStatus = entry.Process();

                Dictionary<string, BTreeEvent> eventEntry = context.GetVariable("EventEntry") as Dictionary<string, BTreeEvent>;
                if (eventEntry != null && eventEntry.Count > 0)
                {
                    //清空单tick事件 
                    string[] keys = new string[eventEntry.Count];
                    eventEntry.Keys.CopyTo(keys, 0);
                    foreach (string key in keys)
                    {
                        if (eventEntry[key].type == BTreeEvent.EventType.OneTick)
                        {
                            eventEntry.Remove(key);
                        }
                    }
                }
               
            }
          
        }

        public void SendEvent(string eventName, BTreeEvent btreeEvent)
        {
            if (context == null)
            {
                Debug.LogError("Error in send event to btree , btree context data is null");
                return;
            }

            // Names shorter than two characters are rejected; sending the same name again replaces
            // the stored event.
            if (eventName == null || eventName.Length <= 1)
            {
                Debug.LogError("Error in send event to btree ,eventName is null or <=1");
                return;
            }

            Dictionary<string, BTreeEvent> eventEntry = context.GetVariable("EventEntry") as Dictionary<string, BTreeEvent>;
            if (eventEntry == null)
            {
                eventEntry = new Dictionary<string, BTreeEvent>();
                context.SetVariable("EventEntry", eventEntry);
            }
            eventEntry[eventName] = btreeEvent;
        }

    }
}
