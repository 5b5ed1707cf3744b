// Stand-in for UnityEngine.Events' UnityAction and UnityEvent (not the real engine): runtime listeners only, invoked in the order added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Listeners added at run time; Invoke calls a snapshot of them, so a listener added during Invoke waits for the next one.
    /// An exception from a listener goes up to the caller, as in Unity. Runtime listeners are not serialized, so a copy made by Instantiate starts without them.</summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}
