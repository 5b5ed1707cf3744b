// Stand-in for Unity's UnityEngine.Transform, RectTransform and Space (not the real engine): the hierarchy and local/world position, rotation, scale. Every GameObject's transform is a RectTransform. No layout.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal float m_Angle; // the local turn about z, in degrees: every caller turns about z only

        internal Transform() { }

        // ---- hierarchy ----
        // every caller keeps the local values (worldPositionStays false)
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_Parent)) return;
            AttachTo(parent);
            PlayerLoop.RefreshLive(m_GameObject);
        }

        // moves this transform under parent (null = scene root) without any life-cycle call
        internal void AttachTo(Transform parent)
        {
            if (m_Parent is null) PlayerLoop.RemoveRoot(m_GameObject);
            else PlayerLoop.RemoveRef(m_Parent.m_Children, this);
            m_Parent = parent;
            if (parent is null) PlayerLoop.AddRoot(m_GameObject);
            else parent.m_Children.Add(this);
        }

        public int childCount { get { return m_Children.Count; } }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Children.Count; i++) yield return m_Children[i];
        }

        // ---- local values ----
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Vector3 localEulerAngles { set { m_Angle = value.z; } }

        // ---- world values ----
        public Vector3 position
        {
            get { return m_Parent is null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent is null ? value : m_Parent.InverseTransformPoint(value); }
        }

        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + Turn(new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z), m_Angle);
            return m_Parent is null ? v : m_Parent.TransformPoint(v);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = m_Parent is null ? p : m_Parent.InverseTransformPoint(p);
            v = Turn(v - localPosition, -m_Angle);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        // about z, the same in either space
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { m_Angle += zAngle; }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            if (degrees == 0f) return v;
            double r = degrees * Math.PI / 180.0;
            float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        // Instantiate copies these (Cloner)
        internal virtual void CopyFrom(Transform src)
        {
            localPosition = src.localPosition;
            m_Angle = src.m_Angle;
            localScale = src.localScale;
        }
    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        // no layout: the rectangle is its size
        public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }

        internal override void CopyFrom(Transform src)
        {
            base.CopyFrom(src);
            RectTransform r = (RectTransform)src;
            sizeDelta = r.sizeDelta;
            pivot = r.pivot;
        }
    }
}
