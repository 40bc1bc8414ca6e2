using System.Collections.Generic;
using System.IO;
using MHUtils;
using Newtonsoft.Json;

namespace Skeleton
{
    /// <summary>
    /// One locale's translations, read from Downloads/&lt;locale&gt;.i18n: a JSON object of key to text.
    /// </summary>
    public class TranslationFileModel
    {
        public Dictionary<string, string> translations;

        /// <summary>
        /// translations stays null when there is no file for the locale.
        /// </summary>
        public void Load(string _locale)
        {
            string path = Main.GetPersistentDataPath() + "/Downloads/" + _locale + ".i18n";
            translations = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : null;
        }
    }

    /// <summary>
    /// Translation shorthand: Translation.__("Gold").
    /// </summary>
    public static class Translation
    {
        public static string __(string _key)
        {
            return I18n.Instance.__(_key);
        }
    }
}
