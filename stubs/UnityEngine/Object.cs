// Stand-in for Unity's UnityEngine.Object (not the real engine): name, Instantiate (clones a GameObject tree, see Cloner.cs), Destroy, FindObjectOfType, and Unity's null rules (a destroyed object == null, implicit bool).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;

        public virtual string name { get; set; } = "";

        // ---- Unity's null semantics: a destroyed object compares equal to null ----
        internal static bool IsDead(Object o) { return o is null || o.m_Destroyed; }

        public static implicit operator bool(Object exists) { return !IsDead(exists); }

        public static bool operator ==(Object x, Object y)
        {
            bool xDead = IsDead(x), yDead = IsDead(y);
            if (xDead || yDead) return xDead && yDead;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public override bool Equals(object other)
        {
            if (other is null) return IsDead(this);
            Object o = other as Object;
            return !(o is null) && this == o;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        // ---- Instantiate: clones as Unity does (see Cloner.cs) ----
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Instantiate(original, position); }

        // ---- Destroy: takes effect at the end of the current frame (or of the next PlayerLoop.Step when called between frames) ----
        // the game destroys GameObjects only
        public static void Destroy(Object obj)
        {
            if (!IsDead(obj)) PlayerLoop.QueueDestroy((GameObject)obj);
        }

        // ---- Find: live (active, non-template) objects' components only ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in PlayerLoop.LiveObjects())
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (GameObject go in PlayerLoop.LiveObjects())
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && c is T t) result.Add(t);
            return result.ToArray();
        }
    }
}
