// Stand-in for Unity's UnityEngine.SceneManagement (not the real engine): the game only imports the namespace; there is one scene, the one the start builds.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return "Main"; } }
        public int buildIndex { get { return 0; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}
