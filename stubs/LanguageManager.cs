// Replacement for SmartLocalization's LanguageManager (an outside asset no registry serves): texts
// by language, read from src/Localization/Language.CODE.txt (key=value lines) beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization {
	public class SmartCultureInfo { }

	public class LanguageManager {
		static LanguageManager instance;
		public static LanguageManager Instance => instance ??= new LanguageManager ();
		Dictionary<string, string> texts = new Dictionary<string, string> ();

		public void ChangeLanguage (string languageCode) {
			texts = File.ReadLines (Path.Combine (AppContext.BaseDirectory, "Localization", "Language." + languageCode + ".txt"))
				.Select (line => line.Split ('=', 2)).Where (pair => pair.Length == 2)
				.ToDictionary (pair => pair[0].Trim (), pair => pair[1].Trim ());
		}

		public string GetTextValue (string key) => texts.TryGetValue (key, out var text) ? text : null;
	}
}
