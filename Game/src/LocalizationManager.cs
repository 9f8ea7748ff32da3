using System.Collections.Generic;

/// <summary>
/// Translates the screens' texts into the language stored in PersistentDB (ENGLISH when unset).
/// The English text is the key itself; a key a language has no entry for stays as it is.
/// </summary>
public static class LocalizationManager
{
	public const string LANGUAGE_KEY = "Language";

	private static readonly Dictionary<string, string> Hindi = new Dictionary<string, string>()
	{
		{ "2", "२" },
		{ "4", "४" },
		{ "COMPUTER", "कंप्यूटर" },
		{ "Computer", "कंप्यूटर" },
		{ "CREATE", "बनाएँ" },
		{ "DISCONNECTED", "संपर्क टूट गया" },
		{ "Do you want to resume?", "क्या आप खेल जारी रखना चाहते हैं?" },
		{ "HOME", "होम" },
		{ "Host has Left", "मेज़बान चला गया" },
		{ "JOIN", "जुड़ें" },
		{ "LOCAL", "लोकल" },
		{ "Local", "लोकल" },
		{ "NO INTERNET CONNECTION", "इंटरनेट कनेक्शन नहीं है" },
		{ "NO", "नहीं" },
		{ "ONLINE", "ऑनलाइन" },
		{ "Online", "ऑनलाइन" },
		{ "PLAYERS", "खिलाड़ी" },
		{ "PRIVATE", "प्राइवेट" },
		{ "Private", "प्राइवेट" },
		{ "REMATCH", "फिर से खेलें" },
		{ "RESUME", "जारी रखें" },
		{ "RETURN HOME", "होम पर लौटें" },
		{ "SESSION TIMEOUT", "सत्र समाप्त" },
		{ "SORRY", "क्षमा करें" },
		{ "Select Join or Create", "जुड़ें या बनाएँ चुनें" },
		{ "Select number of players", "खिलाड़ियों की संख्या चुनें" },
		{ "Table is full", "टेबल भरी हुई है" },
		{ "YES", "हाँ" }
	};

	public static string Translate(string key)
	{
		Language language = TeldaLio.PersistentDB.getInstance().Get<Language>(LANGUAGE_KEY, Language.ENGLISH);
		Dictionary<string, string> table = TableFor(language);
		string text;
		if (table != null && table.TryGetValue(key, out text))
		{
			return text;
		}
		return key;
	}

	private static Dictionary<string, string> TableFor(Language language)
	{
		switch (language)
		{
			case Language.HINDI:
				return Hindi;
			default:
				return null;
		}
	}
}
