// Stand-in for Unity's coroutine types (not the real engine): YieldInstruction, Coroutine, WaitForSeconds (game time), WaitForEndOfFrame, CustomYieldInstruction, WaitUntil, WaitWhile, AsyncOperation. PlayerLoop steps them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>(); // nested IEnumerators run as sub-coroutines
        internal object m_Wait;          // what the top routine yielded
        internal int m_YieldFrame;       // Time.frameCount when it yielded
        internal double m_ResumeAt;      // for WaitForSeconds
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // As in Unity, a custom instruction is an IEnumerator that keeps the coroutine waiting while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    // A coroutine that yields an AsyncOperation waits until isDone. Derived operations (e.g. a web request) either override
    // isDone/progress or call Complete() when they finish.
    public class AsyncOperation : YieldInstruction
    {
        bool m_IsDone;
        float m_Progress;

        public virtual bool isDone { get { return m_IsDone; } }
        public virtual float progress { get { return m_Progress; } }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }

        public event Action<AsyncOperation> completed;

        protected void Complete()
        {
            if (m_IsDone) return;
            m_IsDone = true;
            m_Progress = 1f;
            completed?.Invoke(this);
        }
    }
}
