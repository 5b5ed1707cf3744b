// Stand-in for Unity's UnityEngine.SceneManagement (not the real engine): the game only imports the namespace; there is one scene, the one the start builds.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
