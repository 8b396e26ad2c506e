// Stand-in for the Unity engine: MonoBehaviour, the base of the game's scripts (lifecycle state, coroutines, Invoke).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Lifecycle state kept by EngineLoop: Awake done, Start done, OnEnable called without OnDisable since.
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_OnEnabled;

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineLoop.FindMessage(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Begin(routine, methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new System.NullReferenceException("routine is null");
            if (!m_GameObject.m_InScene || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine, methodName);
            EngineLoop.AddCoroutine(c);
            c.Resume();
            return c;
        }

        // Stops the coroutines this behaviour started by that method name.
        public void StopCoroutine(string methodName) => EngineLoop.StopCoroutines(this, methodName);

        public void StopAllCoroutines() => EngineLoop.StopCoroutines(this, null);

        // ---- Invoke ----

        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time);

        public void CancelInvoke() => EngineLoop.CancelInvokes(this, null);

        public void CancelInvoke(string methodName) => EngineLoop.CancelInvokes(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
