// Stand-in for Unity's UnityEngine.Application and RuntimePlatform (not the real engine): a desktop Linux player, version "1.0"; persistentDataPath is $PROGRAM_DATA, else ~/.local/share/Program, created on demand.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, WebGLPlayer }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PROGRAM_DATA");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Program");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string version { get { return "1.0"; } }

        // -1 (unset) as in Unity; the frame loop then runs at 60 frames a second
        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL: " + url); }
    }
}
