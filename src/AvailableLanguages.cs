using System.Collections.Generic;

/// <summary>
/// The language codes the game has tables for. A code is also the value stored in PlayerPrefs
/// "Language", the name of a language button and the suffix of its flag sprite.
/// </summary>
public static class AvailableLanguages
{
	public const string ENGLISH = "EN";
	public const string DUTCH = "NL";
	public const string TURKISH = "TR";
	public const string GERMAN = "DE";
	public const string SPANISH = "ES";
	public const string ITALIAN = "IT";
	public const string PORTUGAL = "PT";

	/// <summary>
	/// Maps the lower-cased SystemLanguage name ("english") to its code. A device language that is
	/// not listed falls back to the LanguageManager's inspector default.
	/// </summary>
	public static Dictionary<string, string> langAbbreviation = new Dictionary<string, string>()
	{
		{ "english", ENGLISH },
		{ "dutch", DUTCH },
		{ "turkish", TURKISH },
		{ "german", GERMAN },
		{ "spanish", SPANISH },
		{ "italian", ITALIAN },
		{ "portuguese", PORTUGAL }
	};
}
