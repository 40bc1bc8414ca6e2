// Stand-in for the engine's UnityEngine.Debug: writes each message to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object _message)
        {
            Console.WriteLine(_message);
        }

        public static void LogError(object _message)
        {
            Console.WriteLine("ERROR: " + _message);
        }
    }
}
