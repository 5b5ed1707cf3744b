// Stand-in for Unity's UnityEngine.Quaternion (not the real engine): the game only passes Quaternion.identity to Instantiate, so it holds nothing.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }
}
