/*
 * Queues events and delivers them once per late update to callbacks registered per event ID, in
 * registration order. Events raised while delivery is running go to a pending list and are moved
 * to the front of the next pass. Unregistering during delivery nulls the slot instead of removing
 * it, so the running index loop never shifts. All queue work happens under lock(this), and
 * handlers run inside that lock.
 */
using UnityEngine;
using System.Collections.Generic;

public enum HandleEventReturns
{
    /// <summary>
    /// CONTINUE lets later callbacks for the same event run; END stops them for that event only.
    /// </summary>
    EVENT_CONTINUE,
    EVENT_END,
}

public class EventBase
{
    public int iEventID;
    public object eventValue;

    public EventBase(int eventID, object ev)
    {
        eventValue = ev;
        iEventID = eventID;
    }
}


public class EventDispatcher : CGameSystem
{
    public delegate HandleEventReturns EventCallback(EventBase eb);
    /// <summary>
    /// Lists can hold null slots left by unregistering during delivery; every loop skips them.
    /// </summary>
    Dictionary<int, List<EventCallback>> registedCallbacks;

    /// <summary>
    /// lPendingEvents collects events raised during delivery; lEvents is the batch for the next
    /// pass.
    /// </summary>
    List<EventBase> lPendingEvents = new List<EventBase>();
    List<EventBase> lEvents = new List<EventBase>();
    /// <summary>
    /// Whether current dispatcher is handling event.
    /// </summary>
    public static bool isHandlingEvent = false;

    public override void SysInitial()
    {
        registedCallbacks = new Dictionary<int, List<EventCallback>>();
        IsSysEnable = true;
    }

    public void RegistEventListener(int iEventID, EventCallback eventCallback)
    {
        if (eventCallback == null)
        {
            return;
        }


        lock (this)
        {
            if (!registedCallbacks.ContainsKey(iEventID))
            {
                List<EventCallback> lCallbacks = new List<EventCallback>();
                registedCallbacks.Add(iEventID, lCallbacks);
            }

            List<EventCallback> li = registedCallbacks[iEventID];

            // Registering the very same delegate again is ignored.
            if (li.Contains(eventCallback))
            {
                Debug.Log("The Same Callback should not register twice, check it ok or not!!!");
                return;
            }

            string ctStr = eventCallback.Target.GetType().FullName;
            string meStr = eventCallback.Method.Name;

            // A different delegate with the same target type and method name replaces the earlier
            // one, so a new instance re-registering its handler drops the old instance's handler.
            for (int i = 0; i < li.Count; i++)
            {
                var cb = li[i];
                if (cb == null)
                {
                    continue;
                }

                string ct = cb.Target.GetType().FullName;
                string me = cb.Method.Name;
                if (ctStr == ct && meStr == me)
                {
                    li.Remove(cb);
                    break;
                }
            }
            li.Add(eventCallback);
        }
    }

    public void UnRegistEventListener(int iEventID, EventCallback eventCallback)
    {
        if (eventCallback == null)
        {
            return;
        }

        lock (this)
        {
            if (!registedCallbacks.ContainsKey(iEventID))
            {
                return;
            }

            List<EventCallback> callbackList = registedCallbacks[iEventID];
            // Nulling keeps indices stable for the loop in Trigger_events that is iterating this
            // list.
            if (isHandlingEvent)
            {
                for (int i = 0; i < callbackList.Count; i++)
                {
                    if (callbackList[i] == eventCallback)
                    {
                        callbackList[i] = null;
                        break;
                    }
                }

                return;
            }

            callbackList.Remove(eventCallback);
        }
    }

    public void DispatchEvent<T>(T eventInstance) where T : EventBase
    {
        lock (this)
        {
            // Events with no registered ID are dropped at enqueue time.
            if (!registedCallbacks.ContainsKey(eventInstance.iEventID))
            {
                return;
            }

            // Handlers calling this re-enter the lock on the same thread and land in the pending
            // list.
            if (isHandlingEvent)
            {
                lPendingEvents.Add(eventInstance);	
			}
            else
            {
                // Flushes pending events ahead of the new one to keep their order.
                foreach (var e in lPendingEvents)
                {
				    lEvents.Add(e);
			    }
                lPendingEvents.Clear();
                lEvents.Add(eventInstance);
			}
        }
    }

	public void DispatchEvent(int iEventID, object eventValue) 
    {
	        lock (this)
	        {
		        if (!registedCallbacks.ContainsKey(iEventID))
		        {
			        return;
		        }

		        if (isHandlingEvent)
		        {
			        lPendingEvents.Add(new EventBase(iEventID, eventValue));
		        }
		        else
		        {
			        // Unlike the generic overload, this one leaves pending events for
			        // Trigger_events to move.
			        lEvents.Add(new EventBase(iEventID, eventValue));
		        }
	        }
        }

    void DispatchPendingEvents()
    {
        lEvents.InsertRange(0, lPendingEvents);

        lPendingEvents.Clear();
    }

    void Trigger_events()
    {
        lock (this)
        {
            // Pending events are moved ahead of newer events in lEvents, so they run on this pass.
            DispatchPendingEvents();
            if (lEvents.Count == 0)
            {
				return;
			}

            isHandlingEvent = true;
            try
            {
                foreach (EventBase eb in lEvents)
                {
                    // Keys are never removed from registedCallbacks, so an ID accepted at enqueue
                    // time is still present here.
                    List<EventCallback> callbackList = registedCallbacks[eb.iEventID];
                    for (int i = 0; i < callbackList.Count; i++)
                    {
                        EventCallback ec = callbackList[i];
                        if (ec == null)
                        {
                            continue;
                        }
                        // END skips the remaining callbacks for this event only; the next event is
                        // still delivered.
                        if (ec.Invoke(eb) == HandleEventReturns.EVENT_END)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Runs even if a handler throws, so the flag is reset and the queue is emptied.
                isHandlingEvent = false;

                lEvents.Clear();
            }
            
        }
    }
    public override void SysLateUpdate()
    {
        // Events queued during a frame are delivered here, after the update methods that raised
        // them.
        Trigger_events();
    }
}
