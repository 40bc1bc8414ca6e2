// Stand-ins for outside services: Firebase.Analytics and Facebook.Unity print what they are sent;
// PreciseLocale gives the machine's language id; TMPro and cpBB are plain holders.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string _name)
        {
            Console.WriteLine("Analytics event: " + _name);
        }

        public static void SetUserId(string _userId)
        {
            Console.WriteLine("Analytics user id: " + _userId);
        }
    }
}

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action _onInitComplete = null)
        {
            IsInitialized = true;
            if (_onInitComplete != null)
            {
                _onInitComplete();
            }
        }

        public static void LogAppEvent(string _logEvent, float? _valueToSum = null, Dictionary<string, object> _parameters = null)
        {
            Console.WriteLine("Facebook app event: " + _logEvent);
        }
    }
}

namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object
    {
    }
}

public static class PreciseLocale
{
    // The device's language id, e.g. "en_US".
    public static string GetLanguageID()
    {
        return CultureInfo.CurrentCulture.Name.Length == 0 ? "en_US" : CultureInfo.CurrentCulture.Name.Replace('-', '_');
    }
}

public struct cpBB
{
    public double l;
    public double b;
    public double r;
    public double t;
}
