// Stand-in for Unity's UnityEngine.Assertions (not the real engine): the game only imports the namespace; Assert throws AssertionException when a check fails.
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message) : base(message) { }
    }

    public static class Assert
    {
        public static void IsTrue(bool condition, string message = null) { if (!condition) throw new AssertionException(message ?? "Value was False"); }
        public static void IsFalse(bool condition, string message = null) { if (condition) throw new AssertionException(message ?? "Value was True"); }
        public static void IsNull(object value, string message = null) { if (!IsNullish(value)) throw new AssertionException(message ?? "Value was not Null"); }
        public static void IsNotNull(object value, string message = null) { if (IsNullish(value)) throw new AssertionException(message ?? "Value was Null"); }
        public static void AreEqual<T>(T expected, T actual, string message = null)
        {
            if (!Equals(expected, actual)) throw new AssertionException(message ?? ("Values are not equal. Expected: " + expected + " == " + actual));
        }

        static bool IsNullish(object value) { return value is Object o ? o == null : value == null; }
    }
}
