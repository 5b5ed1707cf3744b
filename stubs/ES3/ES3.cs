// Stand-in for Easy Save 3's static ES3 class (not the real library): a key/value store, one file per path, each a Dictionary<string, object> written with BinaryFormatter.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class ES3
{
    /// <summary>A relative path is taken under Application.persistentDataPath, as ES3 does; a rooted one is used as it is.</summary>
    private static string FullPath(string filePath) => Path.GetFullPath(Path.Combine(Application.persistentDataPath, filePath));

    public static void Save<T>(string key, T value, string filePath)
    {
        string path = FullPath(filePath);
        Dictionary<string, object> entries = File.Exists(path) ? Read(path) : new Dictionary<string, object>();
        entries[key] = value;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var stream = File.Create(path))
            new BinaryFormatter().Serialize(stream, entries);
    }

    public static T Load<T>(string key, string filePath) => (T)Read(FullPath(filePath))[key];

    public static bool KeyExists(string key, string filePath)
    {
        string path = FullPath(filePath);
        return File.Exists(path) && Read(path).ContainsKey(key);
    }

    public static void DeleteFile(string filePath)
    {
        string path = FullPath(filePath);
        if (File.Exists(path))
            File.Delete(path);
    }

    private static Dictionary<string, object> Read(string path)
    {
        using (var stream = File.OpenRead(path))
            return (Dictionary<string, object>)new BinaryFormatter().Deserialize(stream);
    }
}
