// Stand-in for Unity UI's LayoutRebuilder (not the real engine): nothing is laid out, so a rebuild does nothing.
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
