// Stand-in for Unity's coroutine types (not the real engine): YieldInstruction, Coroutine, AsyncOperation. PlayerLoop steps them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>(); // nested IEnumerators run as sub-coroutines
        internal object m_Wait;          // what the top routine yielded
        internal int m_YieldFrame;       // Time.frameCount when it yielded
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }
    }

    // A coroutine that yields an AsyncOperation (a web request) waits until isDone.
    public abstract class AsyncOperation : YieldInstruction
    {
        public abstract bool isDone { get; }
    }
}
