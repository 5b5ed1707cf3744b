// Stand-in for Unity's UnityEngine.Time (not the real engine): game time, advanced by PlayerLoop.Step in fixed steps of 1 / Application.targetFrameRate (60 when unset).
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time, s_UnscaledTime;
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get { return (float)s_Time; } }
        public static double timeAsDouble { get { return s_Time; } }
        public static float unscaledTime { get { return (float)s_UnscaledTime; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }

        internal static void Advance()
        {
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            unscaledDeltaTime = 1f / fps;
            deltaTime = unscaledDeltaTime * timeScale;
            s_Time += deltaTime;
            s_UnscaledTime += unscaledDeltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            s_Time = s_UnscaledTime = 0;
            deltaTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
