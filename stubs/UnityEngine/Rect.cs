// Stand-in for Unity's UnityEngine.Rect (not the real engine): a rectangle's size.
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float width, float height) { this.width = width; this.height = height; }

        public float width { get; }
        public float height { get; }
    }
}
