// Stand-in for Unity's UnityEngine.Screen and Input (not the real engine): a fixed 1920x1080 screen; the mouse rests at the origin.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return new Vector3(0f, 0f, 0f); } }
    }
}
