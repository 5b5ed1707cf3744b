// Stand-in for Unity's UnityEngine.GameObject (not the real engine): components, one Transform (always a RectTransform), SetActive, Find.
// Stand-in-only: prefab templates. A scene keeps its prefabs as template GameObjects that are NOT live: make one with
// GameObject.CreatePrefab(name). A template and everything under it gets no life-cycle calls, is not found by Find/FindObjectOfType,
// and Instantiate of a template yields a live clone whose root is active (children keep their activeSelf).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal RectTransform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsPrefab;
        internal bool m_Live;                        // active in hierarchy, not in a template, not destroyed (kept by PlayerLoop.RefreshLive)
        internal LinkedListNode<GameObject> m_RootNode; // set while the object has no parent

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (register)
            {
                PlayerLoop.AddRoot(this);
                m_Live = true; // no components yet, so nothing to call
            }
        }

        /// <summary>Stand-in only: a prefab template (see the top of this file).</summary>
        public static GameObject CreatePrefab(string name)
        {
            GameObject go = new GameObject(name);
            go.m_IsPrefab = true;
            PlayerLoop.RefreshLive(go);
            return go;
        }

        public Transform transform { get { return m_Transform; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            m_ActiveSelf = value;
            PlayerLoop.RefreshLive(this);
        }

        // active in the hierarchy when template marks are ignored (what GetComponentsInChildren filters on)
        internal bool ActiveIgnoringTemplate()
        {
            for (Transform t = m_Transform; !(t is null); t = t.m_Parent)
                if (!t.m_GameObject.m_ActiveSelf) return false;
            return true;
        }

        // ---- components ----
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.required) is null) AddComponent(rc.required);
            Component c = CreateComponent(componentType);
            PlayerLoop.ComponentAdded(c);
            return c;
        }

        // creates and attaches a component without any life-cycle call
        internal Component CreateComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !ActiveIgnoringTemplate()) return default(T);
            return FirstInChildren<T>(this, includeInactive, out T found) ? found : default(T);
        }

        static bool FirstInChildren<T>(GameObject go, bool includeInactive, out T found)
        {
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && c is T t) { found = t; return true; }
            foreach (Transform child in go.m_Transform.m_Children)
                if (includeInactive || child.m_GameObject.m_ActiveSelf)
                    if (FirstInChildren(child.m_GameObject, includeInactive, out found)) return true;
            found = default(T);
            return false;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            if (includeInactive || ActiveIgnoringTemplate()) CollectInChildren(this, includeInactive, result);
            return result.ToArray();
        }

        static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result)
        {
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && c is T t) result.Add(t);
            foreach (Transform child in go.m_Transform.m_Children)
                if (includeInactive || child.m_GameObject.m_ActiveSelf)
                    CollectInChildren(child.m_GameObject, includeInactive, result);
        }

        // ---- Find: first live (active, non-template) object with that name ----
        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.LiveObjects())
                if (go.name == name) return go;
            return null;
        }
    }
}
