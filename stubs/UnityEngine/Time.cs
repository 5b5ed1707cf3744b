// Stand-in for Unity's UnityEngine.Time (not the real engine): game time, advanced by PlayerLoop.Step in fixed steps of 1 / Application.targetFrameRate (60 when unset).
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_UnscaledTime;
        internal static int frameCount;

        public static float deltaTime { get; private set; }
        public static float unscaledTime { get { return (float)s_UnscaledTime; } }

        internal static void Advance()
        {
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            deltaTime = 1f / fps;
            s_UnscaledTime += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            s_UnscaledTime = 0;
            deltaTime = 0f;
            frameCount = 0;
        }
    }
}
