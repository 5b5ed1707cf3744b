// Stand-in for Unity's UnityEngine inspector/serialization attributes (not the real engine): Header is a marker only; SerializeField (Instantiate copies such fields) and RequireComponent (AddComponent adds the required one).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class RequireComponent : Attribute
    {
        public readonly Type required;
        public RequireComponent(Type required) { this.required = required; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
