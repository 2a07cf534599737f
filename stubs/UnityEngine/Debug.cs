// Stand-in for the engine's UnityEngine.Debug: the log goes to the console, one prefix per kind.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// The engine's Debug.Log also has an overload taking a context object; this stub has only
        /// this one.
        /// </summary>
        public static void Log(object message) { Write("[Log] ", message, null); }
        public static void LogWarning(object message, Object context = null) { Write("[Warning] ", message, context); }
        public static void LogError(object message, Object context = null) { Write("[Error] ", message, context); }
        public static void LogException(Exception exception, Object context = null) { Write("[Exception] ", exception, context); }

        static void Write(string prefix, object message, Object context)
        {
            Console.Out.WriteLine(prefix + (message ?? "Null") + (context ? " (" + context.name + ")" : ""));
        }
    }
}
