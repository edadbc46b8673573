// Stand-in for UnityEngine's Debug: log lines go to EngineHost.Log (the console by default); errors are
// also kept in EngineHost.Errors. Drawing calls do nothing visible.
using System;

namespace UnityEngine
{
    public static class Debug
    {

        internal static void WriteLine(string line)
        {
            Action<string> log = EngineHost.Log;
            if (log != null) log(line);
        }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { WriteLine(Text(message)); }
        public static void LogWarning(object message) { WriteLine("Warning: " + Text(message)); }

        public static void LogError(object message)
        {
            string t = "Error: " + Text(message);
            EngineHost.Errors.Add(t);
            WriteLine(t);
        }
        public static void LogException(Exception exception) { Engine.LogException(exception); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
