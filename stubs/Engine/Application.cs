// Stand-in for the engine's UnityEngine.Application: the host sets the paths; the platform is Android.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer, Android
    }

    public static class Application
    {
        public static string persistentDataPath = "";
        // The engine gives a file:// URL on Android.
        public static string streamingAssetsPath = "file://";
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string identifier = "com.example.game";

        public static void OpenURL(string _url)
        {
            Console.WriteLine("OpenURL: " + _url);
        }
    }
}
