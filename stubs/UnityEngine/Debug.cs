// Stand-in for Unity's UnityEngine.Debug (not the real engine): Log to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
    }
}
