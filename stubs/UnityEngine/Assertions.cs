// Stand-in for Unity's UnityEngine.Assertions (not the real engine): the game only imports the namespace.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}
