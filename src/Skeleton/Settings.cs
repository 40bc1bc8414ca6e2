using UnityEngine;

namespace Skeleton
{
    /// <summary>
    /// Player settings kept across launches through the engine's PlayerPrefs.
    /// </summary>
    public static class Settings
    {
        public static string language
        {
            get { return PlayerPrefs.GetString("language", null); }
            set { PlayerPrefs.SetString("language", value); }
        }

        public static string deviceToken
        {
            get { return PlayerPrefs.GetString("deviceToken", null); }
            set { PlayerPrefs.SetString("deviceToken", value); }
        }

        public static string persistentFunnelEvents
        {
            get { return PlayerPrefs.GetString("persistentFunnelEvents", null); }
            set { PlayerPrefs.SetString("persistentFunnelEvents", value); }
        }

        public static string playerId
        {
            get { return PlayerPrefs.GetString("playerId", null); }
            set { PlayerPrefs.SetString("playerId", value); }
        }
    }

    /// <summary>
    /// The version of each downloaded file, kept across launches.
    /// </summary>
    public static class FileVersions
    {
        public static void AddFileVersion(string _fileName, string _version)
        {
            PlayerPrefs.SetString("FileVersion_" + _fileName, _version);
        }

        /// <summary>
        /// Null when no version is recorded.
        /// </summary>
        public static string GetFileVersion(string _fileName)
        {
            return PlayerPrefs.GetString("FileVersion_" + _fileName, null);
        }
    }
}
