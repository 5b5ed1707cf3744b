// Stand-in for SimpleFileBrowser's FileBrowser (not the real library): the console is the dialog; it prints the title and reads one path from standard input.
using System;
using System.Collections;
using UnityEngine;

namespace SimpleFileBrowser
{
    public static class FileBrowser
    {
        public enum PickMode { Files }

        public class Filter
        {
            public Filter(string name, params string[] extensions) { }
        }

        /// <summary>True when the last dialog was answered with a path, false when it was cancelled.</summary>
        public static bool Success { get; private set; }
        /// <summary>The paths picked by the last dialog (one), or null when it was cancelled.</summary>
        public static string[] Result { get; private set; }

        // Filters and quick links change nothing: the console takes any path typed.
        public static void SetFilters(bool showAllFilesFilter, params Filter[] filters) { }
        public static void SetDefaultFilter(string defaultFilter) { }
        public static void SetExcludedExtensions(params string[] excludedExtensions) { }
        public static void AddQuickLink(string name, string path, Sprite icon) { }

        /// <summary>Asks for the path during its first step (no frame passes first), then ends.</summary>
        public static IEnumerator WaitForLoadDialog(PickMode pickMode, bool allowMultiSelection, string initialPath, string initialFilename, string title, string loadButtonText)
        {
            Ask(title);
            yield break;
        }

        public static IEnumerator WaitForSaveDialog(PickMode pickMode, bool allowMultiSelection, string initialPath, string initialFilename, string title, string saveButtonText)
        {
            Ask(title);
            yield break;
        }

        private static void Ask(string title)
        {
            Console.WriteLine(title);
            Console.WriteLine("path:");
            string line = Console.In.ReadLine()?.Trim();
            Success = !string.IsNullOrEmpty(line);
            Result = Success ? new[] { line } : null;
        }
    }
}
