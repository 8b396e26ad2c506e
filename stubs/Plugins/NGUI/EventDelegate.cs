// Stand-in for the NGUI-style UI library: EventDelegate, a callback entry of a widget's event list (a delegate, or a target component and method name).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Serializable as a widget's event list is: a copied prefab's entries call the copy's components.
[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    MonoBehaviour mTarget;
    string mMethodName;
    Callback mCallback;

    /// <summary>Removed from its list after it has run once.</summary>
    public bool oneShot;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target { get { return mTarget; } }
    public string methodName { get { return mMethodName; } }

    public bool isValid { get { return mCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

    public void Set(Callback call)
    {
        mCallback = call;
        mTarget = call != null ? call.Target as MonoBehaviour : null;
        mMethodName = call != null ? call.Method.Name : null;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        mCallback = null;
        mTarget = target;
        mMethodName = methodName;
    }

    /// <summary>Runs the callback; false when there is nothing to run (no callback, or its target was destroyed).</summary>
    public bool Execute()
    {
        if (mCallback != null)
        {
            // A callback on a destroyed component is not run.
            if (mCallback.Target is Object o && o == null) return false;
            mCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        MethodInfo m = null;
        for (System.Type t = mTarget.GetType(); t != null && m == null; t = t.BaseType)
            m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
        if (m == null)
        {
            Debug.LogError("EventDelegate: " + mTarget.GetType() + " has no method " + mMethodName + "()");
            return false;
        }
        m.Invoke(m.IsStatic ? null : mTarget, null);
        return true;
    }

    bool Matches(Callback call)
    {
        return mCallback != null ? mCallback == call : call != null && call.Target == (object)mTarget && call.Method.Name == mMethodName;
    }

    public override bool Equals(object obj)
    {
        if (obj is Callback c) return Matches(c);
        if (obj is EventDelegate d)
            return d.mCallback != null ? Matches(d.mCallback) : mCallback == null && d.mTarget == (object)mTarget && d.mMethodName == mMethodName;
        return false;
    }

    public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

    /// <summary>Runs every entry of the list in order; one-shot entries are dropped after running.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null) continue;
            // An exception thrown by an entry is not caught here, so the entries after it do not
            // run and a one-shot entry that threw stays in the list; NGUI's EventDelegate.Execute
            // catches and logs it, then goes on with the rest.
            del.Execute();
            if (del.oneShot) list.Remove(del);
        }
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(callback)) return d;
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(ev)) return;
        EventDelegate copy = new EventDelegate();
        copy.mCallback = ev.mCallback;
        copy.mTarget = ev.mTarget;
        copy.mMethodName = ev.mMethodName;
        copy.oneShot = oneShot;
        list.Add(copy);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
            if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
            if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
        return false;
    }
}
