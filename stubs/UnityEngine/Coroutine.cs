// Stand-in for the Unity engine: Coroutine, a running coroutine (its iterator stack and what it waits for).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { NextFrame, Seconds, FixedUpdate, EndOfFrame, Coroutine, Operation }

        internal readonly MonoBehaviour m_Owner;
        internal readonly string m_MethodName;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;

        Wait m_Wait;
        int m_Frame;
        float m_Until;
        int m_FixedCount;
        Coroutine m_Child;
        AsyncOperation m_Operation;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_MethodName = methodName;
            m_Stack.Push(routine);
        }

        // Whether what it waits for has come, in the given phase of the frame.
        internal bool Due(EngineLoop.Phase phase)
        {
            if (m_Done) return false;
            switch (m_Wait)
            {
                case Wait.FixedUpdate: return phase == EngineLoop.Phase.FixedUpdate && EngineLoop.s_FixedCount > m_FixedCount;
                case Wait.EndOfFrame: return phase == EngineLoop.Phase.EndOfFrame && Time.frameCount >= m_Frame;
            }
            if (phase != EngineLoop.Phase.Update) return false;
            switch (m_Wait)
            {
                case Wait.Seconds: return Time.frameCount > m_Frame && Time.time >= m_Until;
                case Wait.Coroutine: return m_Child.m_Done;
                case Wait.Operation: return m_Operation.isDone;
                default: return Time.frameCount > m_Frame;
            }
        }

        // Runs the coroutine up to its next yield; a yielded IEnumerator runs nested, as a yielded StartCoroutine would.
        internal void Resume()
        {
            while (m_Stack.Count > 0)
            {
                // This check ends the coroutine only when its owner is destroyed; Unity also stops
                // a coroutine when its GameObject is deactivated with SetActive(false).
                if (m_Done || !m_Owner) { m_Done = true; return; }
                IEnumerator top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    m_Done = true;
                    return;
                }
                if (!more) { m_Stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { m_Stack.Push(nested); continue; }
                SetWait(y);
                return;
            }
            m_Done = true;
        }

        void SetWait(object y)
        {
            m_Frame = Time.frameCount;
            switch (y)
            {
                case WaitForSeconds s:
                    m_Wait = Wait.Seconds;
                    m_Until = Time.time + s.m_Seconds;
                    break;
                case WaitForFixedUpdate _:
                    m_Wait = Wait.FixedUpdate;
                    m_FixedCount = EngineLoop.s_FixedCount;
                    break;
                case WaitForEndOfFrame _:
                    m_Wait = Wait.EndOfFrame;
                    if (!EngineLoop.s_InFrame || EngineLoop.s_Phase == EngineLoop.Phase.EndOfFrame) m_Frame++;
                    break;
                case Coroutine c:
                    m_Wait = Wait.Coroutine;
                    m_Child = c;
                    break;
                case AsyncOperation op:
                    m_Wait = Wait.Operation;
                    m_Operation = op;
                    break;
                default:
                    // null, a number, a WWW (which has always answered already): one frame.
                    m_Wait = Wait.NextFrame;
                    break;
            }
        }
    }
}
