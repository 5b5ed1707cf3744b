// Stand-in for Unity's UnityEngine.Resources, Sprite and Texture2D (not the real engine): there is no art, so Load gives a blank placeholder sprite named by its path, the same one for the same path.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Sprite> s_Cache = new Dictionary<string, Sprite>();

        // the game loads sprites only
        public static T Load<T>(string path) where T : Object
        {
            if (path == null) return null;
            if (!s_Cache.TryGetValue(path, out Sprite sprite))
            {
                sprite = new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) };  // as in Unity: the asset's file name (HeroManager.cs:427 parses it)
                s_Cache[path] = sprite;
            }
            return sprite as T;
        }

        internal static void Reset() { s_Cache.Clear(); }
    }

    public sealed class Sprite : Object
    {
        internal Sprite() { }
    }

    public class Texture2D : Object { }
}
