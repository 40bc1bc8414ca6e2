using System.IO;
using MHUtils;
using TMPro;
using UnityEngine;

namespace Skeleton
{
	public static class LanguageManager
	{
		#region Public properties
		public static I18n i18n = I18n.Instance;

		public static bool isInitialized
		{
			get { return m_initialized; }
		}

		public static string currentLocale
		{
			get { return I18n.GetLocale(); }
		}
		#endregion


		#region Private variables
		private static bool m_initialized = false;
		#endregion


		#region Public - Methods
		/// <summary>
		/// Initializes the Language Manager
		/// </summary>
		public static void Initialize()
		{
			// A stored language wins; the device locale is read only when none is stored, e.g.
			// "pt_BR" becomes "pt-BR".
			string currentLocale = Settings.language;

			if (string.IsNullOrEmpty(currentLocale))
			{
				// Detect the language on first Launch
				currentLocale = PreciseLocale.GetLanguageID();
				currentLocale = currentLocale.Replace('_', '-');
			}

			// Saved straight away so later launches skip detection.
			Settings.language = currentLocale;

			TranslationFileModel model = new TranslationFileModel();
			model.Load(currentLocale);

			// Falls back to the en-US translations, while currentLocale keeps the chosen locale.
			if (model.translations == null)
			{
				model.Load("en-US");
			}

			//depending on which languages we have downloaded, compile the I18n list and set the current language
			string[] downloadedLanguages = null;
			if (Directory.Exists(Main.GetPersistentDataPath()) && Directory.Exists(Main.GetPersistentDataPath() + "/Downloads"))
			{
				// Locales come from the names of the *.i18n files, e.g. ".../Downloads/fr-FR.i18n"
				// gives "fr-FR".
				downloadedLanguages = Directory.GetFiles(Main.GetPersistentDataPath() + "/Downloads", "*.i18n");

				for (int i = 0; i < downloadedLanguages.Length; i++)
				{
					downloadedLanguages[i] = downloadedLanguages[i].Replace(".i18n", string.Empty);
					downloadedLanguages[i] = downloadedLanguages[i].Replace((Main.GetPersistentDataPath() + "/Downloads/"), string.Empty);
				}
			}

			// Without a Downloads folder, I18n is left unconfigured.
			if (downloadedLanguages != null)
			{
				I18n.Configure(downloadedLanguages, currentLocale, model.translations, true);
				m_initialized = true;
			}
		}


		/// <summary>
		/// Deinitializes the Language Manager
		/// </summary>
		public static void DeInitialize(string _error)
		{
			m_initialized = false;
		}


		/// <summary>
		/// Sets the current language
		/// </summary>
		/// <param name="_locale">The current language string</param>
		public static void SetLocale(string _locale)
		{
			Settings.language = _locale;
			TranslationFileModel model = new TranslationFileModel();
			model.Load(_locale);
			// Unlike Initialize, there is no en-US fallback here.
			I18n.SetLocale(_locale, model.translations);
		}


		/// <summary>
		/// Sets the font family for the current language
		/// </summary>
		/// <param name="_locale">The current language string</param>
		/// <param name="_font">The new font family</param>
		public static void SetLocaleFont(string _locale, TMP_FontAsset _font)
		{
			I18n.SetLocaleFont(_locale, _font);
		}
		#endregion
	}
}
