// Replacement for the AIS toolkit's localisation (not the maker's code), written from its callers: the
// selected language, stored with the saved settings, and the translation of the texts the game asks
// for, from the table Languages.json shipped beside the code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using PRIDALIN;

namespace AIS
{
	public enum AISLanguage { English, Arabic, Spanish, French, Japanese, Russian, Chinese, Korean, Dutch, German, Hindi }

	public class AISLocalizationController
	{
		static AISLocalizationController instance;
		static Dictionary<string, Dictionary<string, string>> table;

		public static AISLocalizationController Instance
		{
			get { return instance ?? (instance = new AISLocalizationController()); }
		}

		/// <summary>Raised after another language is selected.</summary>
		public event Action languageChanged;

		public static AISLanguage GetSelectedLanguage
		{
			get
			{
				string saved;
				AISLanguage language;
				PlayerPrefsX.GetString("Language", out saved);
				return Enum.TryParse(saved, out language) ? language : AISLanguage.English;
			}
		}

		public void SelectLanguage(AISLanguage language)
		{
			PlayerPrefsX.SetString("Language", language.ToString());
			PlayerPrefsX.Save();
			if (languageChanged != null) languageChanged();
		}

		internal static string Translate(string text)
		{
			if (table == null)
				table = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(
					File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Languages.json")));
			Dictionary<string, string> words;
			string translated;
			if (text != null && table.TryGetValue(GetSelectedLanguage.ToString(), out words) && words.TryGetValue(text, out translated))
				return translated;
			return text;
		}
	}

	public static class AISLocalization
	{
		/// <summary>The text in the selected language where the table has it, else unchanged.</summary>
		public static string TranslateIfAvailable(this string text) { return AISLocalizationController.Translate(text); }
	}
}
