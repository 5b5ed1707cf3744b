// Stand-in for UnityEngine.Events' UnityAction and UnityEvent (not the real engine): runtime listeners only, invoked in the order added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listeners added at run time; Invoke calls a snapshot of them, so a listener added during Invoke waits for the next one.
    /// An exception from a listener goes up to the caller, as in Unity. Runtime listeners are not serialized, so a copy made by Instantiate starts without them.</summary>
    public abstract class UnityEventBase
    {
        [System.NonSerialized] private List<System.Delegate> listeners;

        protected void Add(System.Delegate call) { if (call != null) (listeners ??= new List<System.Delegate>()).Add(call); }
        protected void Remove(System.Delegate call) { listeners?.Remove(call); }
        public void RemoveAllListeners() { listeners?.Clear(); }
        protected System.Delegate[] Snapshot() => listeners == null ? System.Array.Empty<System.Delegate>() : listeners.ToArray();
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() { foreach (var d in Snapshot()) ((UnityAction)d)(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) { foreach (var d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
    }
}
