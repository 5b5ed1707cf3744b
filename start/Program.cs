// The start: does Unity's part. Loads the main scene, starts the time server replacement, runs the frame loop
// and takes commands from standard input, one a line:
//   Type.Method args...   calls that public method on the scene's instance of Type, as a button click does
//   wait SECONDS          runs the frame loop for that much game time
//   print Type.field...   prints a value
//   quit                  (or end of input) ends
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

public static class Program
{
    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        string clock = TimeServer.Start();
        MainScene.Load(GM => GM.timeServerUrl = clock);
        Step();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                PlayerLoop.ReportException(e is TargetInvocationException ? e.InnerException : e);
            }
            Step();
        }
    }

    // One frame; a web request in flight (the clock) is given the real time it needs, as the frame loop runs faster than real time
    // and the pop-ups it shows are printed
    static void Step()
    {
        UnityWebRequest.WaitForPending(5);
        PlayerLoop.Step();
        List<string> shown = ((GameManager)MainScene.Find(typeof(GameManager))).overviewManager.savedPopUpList;
        if (shown.Count > 0 && !ReferenceEquals(shown[shown.Count - 1], lastPopUp))
        {
            int seen = shown.FindLastIndex(message => ReferenceEquals(message, lastPopUp));
            foreach (string message in shown.Skip(seen + 1))
                Console.WriteLine("popup: " + message);
            lastPopUp = shown[shown.Count - 1];
        }
    }
    static string lastPopUp;

    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "wait")
        {
            double end = Time.unscaledTime + double.Parse(words[1], CultureInfo.InvariantCulture);
            while (Time.unscaledTime < end)
                Step();
        }
        else if (words[0] == "print")
        {
            object value = Resolve(words[1]);
            Console.WriteLine(value is TMPro.TMP_Text text ? text.text : value is IList list && !(value is string) ? string.Join(", ", list.Cast<object>()) : value?.ToString() ?? "null");
        }
        else
        {
            int dot = words[0].LastIndexOf('.');
            object target = Resolve(words[0].Substring(0, dot));
            string[] args = words.Skip(1).ToArray();
            MethodInfo method = target.GetType().GetMethods().First(m => m.Name == words[0].Substring(dot + 1) && m.GetParameters().Length >= args.Length
                && m.GetParameters().Skip(args.Length).All(p => p.HasDefaultValue));
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            object result = method.Invoke(target, values);
            if (method.ReturnType != typeof(void) && !(result is IEnumerator))
                Console.WriteLine(result);
        }
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(string))
            return arg == "\"\"" ? "" : arg.Trim('"');
        if (type.IsEnum)
            return Enum.Parse(type, arg);
        if (type.IsPrimitive)
            return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        return Resolve(arg);
    }

    // Type.field.field[i]... from the scene's instance of Type
    static object Resolve(string path)
    {
        string[] parts = path.Split('.');
        Type type = typeof(MainScene).Assembly.GetType(parts[0]) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + parts[0]);
        object value = MainScene.Find(type);
        if (value == null)
            throw new Exception("no " + parts[0] + " in the scene");
        foreach (string part in parts.Skip(1))
        {
            string name = part.Split('[')[0];
            Type t = value.GetType();
            FieldInfo field = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            PropertyInfo property = field == null ? t.GetProperty(name) : null;
            if (field == null && property == null)
                throw new Exception(t.Name + " has no " + name);
            value = field != null ? field.GetValue(value) : property.GetValue(value);
            if (part.Contains('['))
                value = ((IList)value)[int.Parse(part.Split('[')[1].TrimEnd(']'))];
        }
        return value;
    }
}
