using System;
using System.Collections.Generic;

/// <summary>
/// The game's event bus: listeners are registered under a message name and a Broadcast of that
/// name calls every one of them, in the order they were added, with the broadcast's arguments.
/// All listeners of one message take the same argument types. MessengerHelper calls Cleanup on
/// each level load, which drops the listeners of the objects the load destroyed; the game
/// systems' listeners (registered once) and those the new scene's objects added in Awake or
/// OnEnable, which run before OnLevelWasLoaded, stay. _inited keeps one helper alive.
/// </summary>
public static class Messenger
{
    /// <summary>Set by the first MessengerHelper; later copies destroy themselves.</summary>
    public static bool _inited = false;

    private static readonly Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
    public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
    public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }
    public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Add(eventType, handler); }

    public static void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
    public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Remove(eventType, handler); }

    public static void Broadcast(string eventType)
    {
        Callback callback = Listeners<Callback>(eventType);
        if (callback != null)
        {
            callback();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        Callback<T> callback = Listeners<Callback<T>>(eventType);
        if (callback != null)
        {
            callback(arg1);
        }
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Callback<T, U> callback = Listeners<Callback<T, U>>(eventType);
        if (callback != null)
        {
            callback(arg1, arg2);
        }
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        Callback<T, U, V> callback = Listeners<Callback<T, U, V>>(eventType);
        if (callback != null)
        {
            callback(arg1, arg2, arg3);
        }
    }

    /// <summary>Drops every listener whose object has been destroyed (called on each level load).</summary>
    public static void Cleanup()
    {
        List<string> eventTypes = new List<string>(eventTable.Keys);
        foreach (string eventType in eventTypes)
        {
            Delegate kept = null;
            foreach (Delegate listener in eventTable[eventType].GetInvocationList())
            {
                UnityEngine.Object owner = listener.Target as UnityEngine.Object;
                bool destroyed = !ReferenceEquals(owner, null) && owner == null;
                if (!destroyed)
                {
                    kept = Delegate.Combine(kept, listener);
                }
            }
            if (kept == null)
            {
                eventTable.Remove(eventType);
            }
            else
            {
                eventTable[eventType] = kept;
            }
        }
    }

    private static void Add(string eventType, Delegate handler)
    {
        Delegate current;
        if (eventTable.TryGetValue(eventType, out current) && current != null && current.GetType() != handler.GetType())
        {
            throw new InvalidOperationException(string.Format(
                "Messenger: listener for \"{0}\" has signature {1}, but the message's listeners are {2}",
                eventType, handler.GetType().Name, current.GetType().Name));
        }
        eventTable[eventType] = Delegate.Combine(current, handler);
    }

    private static void Remove(string eventType, Delegate handler)
    {
        Delegate current;
        if (!eventTable.TryGetValue(eventType, out current))
        {
            return;
        }
        current = Delegate.Remove(current, handler);
        if (current == null)
        {
            eventTable.Remove(eventType);
        }
        else
        {
            eventTable[eventType] = current;
        }
    }

    /// <summary>
    /// The listeners of a message as the broadcast's signature, or null when there are none. A
    /// broadcast whose argument types differ from its listeners' is a wiring fault and throws.
    /// </summary>
    private static D Listeners<D>(string eventType) where D : class
    {
        Delegate current;
        if (!eventTable.TryGetValue(eventType, out current))
        {
            return null;
        }
        D callback = current as D;
        if (callback == null)
        {
            throw new InvalidOperationException(string.Format(
                "Messenger: broadcast of \"{0}\" as {1}, but its listeners are {2}",
                eventType, typeof(D).Name, current.GetType().Name));
        }
        return callback;
    }
}
