// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (not the real engine): component lookups, enabled, coroutines. Life-cycle calls (Awake, OnEnable, Start, Update, ...) are made by PlayerLoop.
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

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public bool CompareTag(string tag) { return m_GameObject.tag == tag; }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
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

        // Unity runs the first step right away; the rest once a frame (see PlayerLoop).
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_Destroyed || m_GameObject is null || !m_GameObject.m_Live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            PlayerLoop.AddCoroutine(co);
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (!(routine is null) && routine.m_Owner == this) PlayerLoop.StopCoroutine(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
                if (co.m_Routine == routine) PlayerLoop.StopCoroutine(co);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_Coroutines.ToArray()) PlayerLoop.StopCoroutine(co);
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
