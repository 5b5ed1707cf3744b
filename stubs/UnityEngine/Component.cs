// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (not the real engine): component lookups, enabled, coroutines. Life-cycle calls (Awake, Start, Update, LateUpdate) are made by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject is null ? null : m_GameObject.m_Transform; } }

        public override string name
        {
            get { return m_GameObject is null ? base.name : m_GameObject.name; }
            set { if (m_GameObject is null) base.name = value; else m_GameObject.name = value; }
        }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                // This step only refreshes the update lists and queues a pending Start. No
                // OnEnable or OnDisable is called here, whereas Unity calls them when enabled
                // changes on an active object.
                if (this is MonoBehaviour mb) PlayerLoop.EnabledChanged(mb);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !m_Destroyed && !(m_GameObject is null) && m_GameObject.m_Live; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // life-cycle state, kept by PlayerLoop
        internal bool m_Awoken, m_Started;
        internal PlayerLoop.Callbacks m_Callbacks;
        internal Action m_Update, m_LateUpdate;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        // Unity runs the first step right away; the rest once a frame (see PlayerLoop). An inactive object runs none.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_Destroyed || m_GameObject is null || !m_GameObject.m_Live)
            {
                Console.Error.WriteLine("Error: no coroutine on '" + name + "': it is not active");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            PlayerLoop.AddCoroutine(co);
            return co;
        }
    }
}
