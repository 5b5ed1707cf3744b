// Stand-in for the Standalone File Browser's SFB.StandaloneFileBrowser (not the real library): the console is the dialog; it prints the title and reads one path from standard input.
using System;

namespace SFB
{
    public static class StandaloneFileBrowser
    {
        /// <summary>Returns the one path typed, or an empty array when the line is empty or input has ended.</summary>
        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect)
        {
            Console.WriteLine(title);
            Console.WriteLine("path:");
            string line = Console.In.ReadLine()?.Trim();
            return string.IsNullOrEmpty(line) ? Array.Empty<string>() : new[] { line };
        }
    }
}
