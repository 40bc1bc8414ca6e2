/*
 * Keeps the current locale, its translation table and a font per locale in static fields, so every
 * caller shares one state. Configure records the available locales and the fallback mode, then
 * sets the locale through SetLocale. The lookup method __ reads that shared table.
 */
using System.Collections.Generic;
using TMPro;

namespace MHUtils
{
    /// <summary>
    /// The current locale, its translations and the font of each locale.
    /// </summary>
    public class I18n
    {
        /// <summary>
        /// This instance has no fields of its own; it only gives callers access to __.
        /// </summary>
        public static I18n Instance = new I18n();

        public static string[] availableLocales;

        private static string m_locale;
        private static Dictionary<string, string> m_translations;
        private static bool m_fallbackToKey;
        private static Dictionary<string, TMP_FontAsset> m_fonts = new Dictionary<string, TMP_FontAsset>();

        public static void Configure(string[] _locales, string _locale, Dictionary<string, string> _translations, bool _fallbackToKey)
        {
            availableLocales = _locales;
            m_fallbackToKey = _fallbackToKey;
            SetLocale(_locale, _translations);
        }

        public static string GetLocale()
        {
            return m_locale;
        }

        public static void SetLocale(string _locale, Dictionary<string, string> _translations)
        {
            m_locale = _locale;
            m_translations = _translations;
        }

        public static void SetLocaleFont(string _locale, TMP_FontAsset _font)
        {
            // Setting a locale that already has a font replaces that font.
            m_fonts[_locale] = _font;
        }

        public static TMP_FontAsset GetLocaleFont(string _locale)
        {
            TMP_FontAsset font;
            // A locale with no font gives null.
            return m_fonts.TryGetValue(_locale, out font) ? font : null;
        }

        /// <summary>
        /// The current locale's text for the key; the key itself when it has none.
        /// </summary>
        public string __(string _key)
        {
            string text;
            // The null checks come first because Dictionary.TryGetValue throws on a null key.
            if (m_translations != null && _key != null && m_translations.TryGetValue(_key, out text))
            {
                return text;
            }
            // With no table, the key is returned. With a table that lacks the key, the key is
            // returned only when m_fallbackToKey is set; otherwise the result is an empty string.
            return m_fallbackToKey || m_translations == null ? _key : string.Empty;
        }
    }
}
