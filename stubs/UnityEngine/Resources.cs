// Stand-in for Unity's UnityEngine.Resources, Sprite, Texture and Texture2D (not the real engine): there is no art, so Load gives a blank placeholder named by its path, the same instance for the same path and type.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        // Sprites, textures and materials get a placeholder; anything else (prefabs, components) is not there: null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            if (s_Cache.TryGetValue((path, systemTypeInstance), out Object cached) && !Object.IsDead(cached)) return cached;
            Object o;
            if (systemTypeInstance == typeof(Sprite) || systemTypeInstance == typeof(Object)) o = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            else if (systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(Texture)) o = new Texture2D(1, 1);
            else if (systemTypeInstance == typeof(Material)) o = new Material();
            else return null;
            o.name = path.Substring(path.LastIndexOf('/') + 1);  // as in Unity: the asset's file name (HeroManager.cs:427 parses it)
            s_Cache[(path, systemTypeInstance)] = o;
            return o;
        }

        internal static void Reset() { s_Cache.Clear(); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        Sprite() { }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }
}
