// Stand-in for the engine's UnityEngine.PlayerPrefs: keys kept as JSON in a file under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); }
        }

        private static Dictionary<string, string> Read()
        {
            if (!File.Exists(FilePath))
            {
                return new Dictionary<string, string>();
            }
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
        }

        public static string GetString(string _key, string _default = "")
        {
            string value;
            return Read().TryGetValue(_key, out value) ? value : _default;
        }

        /// <summary>
        /// Writes the file on every call, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetString(string _key, string _value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[_key] = _value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }
    }
}
