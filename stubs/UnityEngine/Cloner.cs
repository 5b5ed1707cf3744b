// Stand-in for what Unity's Object.Instantiate does (not the real engine): clones a GameObject tree; every component is created anew
// (its field initializers run), then its serialized fields are copied as Unity's serializer would: public or [SerializeField], not
// static/readonly/const/[NonSerialized], of a type Unity serializes. References to GameObjects/Components inside the cloned tree are
// remapped to their clones; other UnityEngine.Object references are kept; [Serializable] classes/structs, arrays and List<T> are deep-copied
// (null ones become empty/new, null strings "", nesting stops at depth 10, as in Unity). Dictionaries, delegates, interfaces and System
// types other than primitives, string and List<T> are not serialized: the clone keeps what its constructor gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const int MaxDepth = 10;

        sealed class RefComparer : IEqualityComparer<Object>
        {
            public static readonly RefComparer Instance = new RefComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        // every caller passes a GameObject or a component of one, and places it at the scene root, unturned (Quaternion.identity)
        public static Object Instantiate(Object original, Vector3 position)
        {
            // Only a GameObject or a component of one can be cloned here. Any other Object fails
            // this cast with InvalidCastException, whereas Unity also clones assets such as a
            // ScriptableObject.
            GameObject srcRoot = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(RefComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = CloneTree(srcRoot, map, sources);
            root.name = srcRoot.name + "(Clone)";
            // The clone of a template root is forced active, whereas Unity's Instantiate gives a
            // clone the same activeSelf as its original.
            if (srcRoot.m_IsPrefab) root.m_ActiveSelf = true;

            foreach (Component src in sources)
            {
                Component dst = (Component)map[src];
                try { CopyFields(src, dst, src.GetType(), map, 0); }
                catch (Exception e) { PlayerLoop.ReportException(e); }
            }

            // place it, then let it live (Awake runs before Instantiate returns, as in Unity)
            root.m_Transform.AttachTo(null);
            root.m_Transform.localPosition = position;
            // The clone is always left unrotated. Object.Instantiate passes no rotation on to this
            // method, so the Quaternion a caller gives is ignored, whereas Unity applies it.
            root.m_Transform.m_Angle = 0f;
            PlayerLoop.RefreshLive(root);

            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = dst;
            dst.m_Transform.CopyFrom(src.m_Transform);
            map[src.m_Transform] = dst.m_Transform;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                Component copy = dst.CreateComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                map[c] = copy;
                sources.Add(c);
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                GameObject childCopy = CloneTree(child.m_GameObject, map, sources);
                childCopy.m_Transform.m_Parent = dst.m_Transform;
                dst.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return dst;
        }

        // ---- which fields Unity serializes ----
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, bool> s_Serializable = new Dictionary<Type, bool>();

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(GameObject)
                || t == typeof(object) || t == typeof(ValueType);
        }

        static FieldInfo[] SerializedFields(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] cached)) return cached;
            List<FieldInfo> list = new List<FieldInfo>();
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType) chain.Add(t);
            chain.Reverse(); // base class fields first
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || IsNonSerialized(f)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (!IsSerializableType(f.FieldType, true)) continue;
                    list.Add(f);
                }
            FieldInfo[] result = list.ToArray();
            s_Fields[type] = result;
            return result;
        }

#pragma warning disable SYSLIB0050 // [NonSerialized] is exactly what Unity reads
        static bool IsNonSerialized(FieldInfo f) { return (f.Attributes & FieldAttributes.NotSerialized) != 0; }
#pragma warning restore SYSLIB0050

        static bool IsSerializableType(Type t, bool allowCollection)
        {
            if (t.IsArray)
                return allowCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return allowCollection && IsSerializableType(t.GetGenericArguments()[0], false);
            if (s_Serializable.TryGetValue(t, out bool known)) return known;
            bool ok;
            if (t.IsPrimitive) ok = t != typeof(IntPtr) && t != typeof(UIntPtr);
            else if (t == typeof(string) || t.IsEnum) ok = true;
            else if (typeof(Object).IsAssignableFrom(t)) ok = true;
            else if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer) ok = false;
            else if (t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.", StringComparison.Ordinal))) ok = false;
            else if (t.IsValueType && t.Namespace == "UnityEngine") ok = true;
            else ok = t.IsDefined(typeof(SerializableAttribute), false) && !t.ContainsGenericParameters;
            s_Serializable[t] = ok;
            return ok;
        }

        static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(type))
                f.SetValue(dst, Copy(f.GetValue(src), f.FieldType, map, depth));
        }

        static object Copy(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (value is null) return null;
                return map.TryGetValue((Object)value, out Object mapped) ? mapped : value;
            }
            if (type == typeof(string)) return value ?? "";
            if (type.IsPrimitive || type.IsEnum) return value;
            if (type.IsArray)
            {
                Type elem = type.GetElementType();
                Array srcArr = value as Array;
                Array arr = Array.CreateInstance(elem, srcArr == null ? 0 : srcArr.Length);
                for (int i = 0; i < arr.Length; i++) arr.SetValue(Copy(srcArr.GetValue(i), elem, map, depth), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elem = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                if (value is IList srcList)
                    foreach (object item in srcList) list.Add(Copy(item, elem, map, depth));
                return list;
            }
            if (type.IsValueType && type.Namespace == "UnityEngine") return value; // Vector3, Color, ...

            // a [Serializable] class or struct
            if (depth >= MaxDepth) return type.IsValueType ? Activator.CreateInstance(type) : null;
            object source = value ?? New(type);
            object copy = New(type);
            CopyFields(source, copy, type, map, depth + 1);
            return copy;
        }

        static object New(Type type)
        {
            if (type.IsValueType) return Activator.CreateInstance(type);
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
