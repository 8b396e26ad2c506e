// Stand-in for the Unity engine: EngineLoop is the stand-in's frame driver (not a Unity name): the scene registry, the lifecycle calls and the frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Plays the part of Unity's player loop. A host or test builds objects, then calls <see cref="Step"/>
    /// (or <see cref="Run"/>) for each frame: pending Starts, FixedUpdate (as many fixed steps as the
    /// frame's time covers), Update, coroutines and Invokes that are due, LateUpdate, end-of-frame
    /// coroutines, then the frame's Destroys; a pending Application.LoadLevel happens between frames.
    /// Lifecycle methods are found by name on each script, of any visibility, as Unity does.
    /// </summary>
    public static class EngineLoop
    {
        internal enum Phase { None, FixedUpdate, Update, LateUpdate, EndOfFrame }

        internal static bool s_InFrame;
        internal static Phase s_Phase;
        internal static int s_FixedCount;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> s_Invokes = new List<PendingInvoke>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();

        sealed class PendingInvoke { public MonoBehaviour owner; public string method; public double due; public int frame; }
        sealed class PendingDestroy { public Object target; public double due; }

        /// <summary>Runs one frame of <paramref name="deltaTime"/> seconds (scaled by Time.timeScale for game time).</summary>
        public static void Step(float deltaTime)
        {
            if (s_InFrame) throw new InvalidOperationException("EngineLoop.Step called from inside a frame");
            Application.PerformPendingLoad();
            Time.Advance(deltaTime);
            s_InFrame = true;
            try
            {
                RunStarts();
                s_Phase = Phase.FixedUpdate;
                while (Time.fixedDeltaTime > 0f && Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6)
                {
                    Time.s_FixedTime += Time.fixedDeltaTime;
                    Time.s_InFixedUpdate = true;
                    try { SendToLive("FixedUpdate"); }
                    finally { Time.s_InFixedUpdate = false; }
                    s_FixedCount++;
                    RunCoroutines(Phase.FixedUpdate);
                }
                RunStarts();
                s_Phase = Phase.Update;
                SendToLive("Update");
                RunCoroutines(Phase.Update);
                RunInvokes();
                s_Phase = Phase.LateUpdate;
                SendToLive("LateUpdate");
                s_Phase = Phase.EndOfFrame;
                RunCoroutines(Phase.EndOfFrame);
                RunDestroys();
            }
            finally
            {
                s_InFrame = false;
                s_Phase = Phase.None;
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            Application.PerformPendingLoad();
        }

        /// <summary>Runs <paramref name="frames"/> frames of <paramref name="deltaTime"/> seconds each.</summary>
        public static void Run(int frames, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < frames; i++) Step(deltaTime);
        }

        /// <summary>Forgets every object, coroutine, Invoke, pending Destroy and load, the registered scenes and
        /// prefabs and the PlayerPrefs, and sets Time back to zero, without calling any script (for tests). Register after it.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_InFrame = false;
            s_Phase = Phase.None;
            s_FixedCount = 0;
            Time.Reset();
            Application.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
        }

        // ---- registry ----

        internal static List<GameObject> SceneObjects() => s_Objects;

        // Each object and script is added once, when it joins the scene.
        internal static void AddObject(GameObject go) => s_Objects.Add(go);
        internal static void RemoveObject(GameObject go) => s_Objects.Remove(go);
        internal static void AddBehaviour(MonoBehaviour mb) => s_Behaviours.Add(mb);

        internal static void RemoveBehaviour(MonoBehaviour mb)
        {
            s_Behaviours.Remove(mb);
            StopCoroutines(mb, null);
        }

        // ---- lifecycle ----

        // Brings the scripts of a tree (or one component) in line with their object's state:
        // Awake once the object is active, OnEnable / OnDisable as they become live or stop being so.
        internal static void Refresh(GameObject root, Component only = null)
        {
            if (only != null)
            {
                if (only is MonoBehaviour one) Apply(one);
                return;
            }
            foreach (Component c in root.m_Components.ToArray())
                if (c is MonoBehaviour mb) Apply(mb);
            foreach (Transform child in root.transform.m_Children.ToArray())
                Refresh(child.gameObject);
        }

        static void Apply(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || mb.m_Dying) return;
            GameObject go = mb.m_GameObject;
            bool active = go.m_InScene && !go.m_Destroyed && !go.m_Dying && go.activeInHierarchy;
            if (active && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                SendTo(mb, "Awake");
                if (mb.m_Destroyed || mb.m_Dying) return;
                active = go.m_InScene && !go.m_Destroyed && !go.m_Dying && go.activeInHierarchy;
            }
            bool live = active && mb.enabled;
            if (live && !mb.m_OnEnabled)
            {
                mb.m_OnEnabled = true;
                SendTo(mb, "OnEnable");
            }
            else if (!live && mb.m_OnEnabled)
            {
                mb.m_OnEnabled = false;
                SendTo(mb, "OnDisable");
            }
            if (!active) StopCoroutines(mb, null);
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_OnEnabled) return;
            mb.m_OnEnabled = false;
            SendTo(mb, "OnDisable");
        }

        internal static void DestroyBehaviour(MonoBehaviour mb)
        {
            if (mb.m_Dying) return;
            Disable(mb);
            mb.m_Dying = true;
            if (mb.m_Awoken) SendTo(mb, "OnDestroy");
            RemoveBehaviour(mb);
            CancelInvokes(mb, null);
        }

        static void RunStarts()
        {
            bool any;
            do
            {
                any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Started || !mb.m_OnEnabled || mb.m_Destroyed) continue;
                    mb.m_Started = true;
                    any = true;
                    SendTo(mb, "Start");
                }
            } while (any);
        }

        static void SendToLive(string method)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed && !mb.m_Dying) SendTo(mb, method);
        }

        // Sends a message to every live script (Application uses it for OnLevelWasLoaded).
        internal static void SendToAll(string method, object value)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || mb.m_Dying || !mb.m_GameObject.activeInHierarchy) continue;
                MethodInfo m = FindMessage(mb.GetType(), method, value);
                if (m != null) Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        static void SendTo(MonoBehaviour mb, string method)
        {
            MethodInfo m = FindMessage(mb.GetType(), method, null);
            if (m != null && m.GetParameters().Length == 0) Call(mb, m, null);
        }

        // Calls a script method; an exception is logged and the frame goes on, as in Unity. A method that
        // returns an IEnumerator (Start, a message) runs as a coroutine.
        internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return;
            }
            if (result is IEnumerator routine && mb) mb.StartCoroutine(routine);
        }

        static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

        // The method of that name a message would reach (the most derived one first, any visibility),
        // taking no argument or one that fits the value.
        internal static MethodInfo FindMessage(Type type, string name, object value)
        {
            MethodInfo[] candidates;
            lock (s_Methods)
            {
                if (!s_Methods.TryGetValue((type, name), out candidates))
                {
                    var list = new List<MethodInfo>();
                    for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                                list.Add(m);
                    candidates = list.ToArray();
                    s_Methods[(type, name)] = candidates;
                }
            }
            MethodInfo none = null;
            foreach (MethodInfo m in candidates)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) { if (value == null) return m; none = none ?? m; continue; }
                Type p = ps[0].ParameterType;
                if (value == null ? !p.IsValueType || Nullable.GetUnderlyingType(p) != null : p.IsInstanceOfType(value)) return m;
            }
            return none;
        }

        // ---- coroutines ----

        internal static void AddCoroutine(Coroutine c) => s_Coroutines.Add(c);

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner && (methodName == null || c.m_MethodName == methodName)) c.m_Done = true;
        }

        static void RunCoroutines(Phase phase)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.Due(phase)) c.Resume();
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            s_Invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.s_Time + delay, frame = Time.frameCount });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke i in s_Invokes.ToArray())
            {
                if (!i.owner || i.owner.m_Dying) { s_Invokes.Remove(i); continue; }
                if (Time.s_Time < i.due || Time.frameCount <= i.frame || !s_Invokes.Contains(i)) continue;
                s_Invokes.Remove(i);
                MethodInfo m = FindMessage(i.owner.GetType(), i.method, null);
                if (m == null || m.GetParameters().Length != 0)
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else
                    Call(i.owner, m, null);
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object target, float delay)
        {
            s_Destroys.Add(new PendingDestroy { target = target, due = Time.s_Time + Math.Max(0f, delay) });
        }

        static void RunDestroys()
        {
            for (int pass = 0; pass < 8; pass++)
            {
                List<PendingDestroy> due = s_Destroys.FindAll(d => d.due <= Time.s_Time);
                if (due.Count == 0) return;
                s_Destroys.RemoveAll(d => d.due <= Time.s_Time);
                foreach (PendingDestroy d in due) Object.DestroyNow(d.target);
            }
        }
    }
}
