/*
 * Looks up a key in one of nine static per-language string tables, picked by the language value,
 * and returns the stored text. A missing key, or a language with no case, yields the key itself.
 * The tables are shared by all callers and must hold dictionaries before the first lookup, or the
 * first `ContainsKey` throws.
 */
using System.Collections.Generic;

public static partial class LanguageDatabase
{
    /// <summary>
    /// Each table maps a lookup key to its text in one language.
    /// </summary>
    private static Dictionary<string, string> portuguese;
    private static Dictionary<string, string> english;
    private static Dictionary<string, string> spanish;
    private static Dictionary<string, string> russian;
    private static Dictionary<string, string> chinese;
    private static Dictionary<string, string> chineseSP;
    private static Dictionary<string, string> japanese;
    private static Dictionary<string, string> korean;
    private static Dictionary<string, string> french;

    /// <summary>
    /// Keys match case-sensitively under the default string comparer, so "Play" and "play" are
    /// different entries, and a null key throws.
    /// </summary>
    public static string GetLocalizedValue(string key, LanguageManager.Language language)
    {
        switch (language)
        {
            case LanguageManager.Language.Portuguese:
                // Checking first keeps the indexer from throwing `KeyNotFoundException`; for
                // example, a key "menu_start" absent from Portuguese comes back as "menu_start".
                if (!portuguese.ContainsKey(key)) return key;
                return portuguese[key];

            case LanguageManager.Language.English:
                if (!english.ContainsKey(key)) return key;
                return english[key];

            case LanguageManager.Language.Spanish:
                if (!spanish.ContainsKey(key)) return key;
                return spanish[key];

            case LanguageManager.Language.Russian:
                if (!russian.ContainsKey(key)) return key;
                return russian[key];

            case LanguageManager.Language.Chinese:
                if (!chinese.ContainsKey(key)) return key;
                return chinese[key];

            // ChineseSP reads its own table, so a key found only in the Chinese table falls back
            // to the key here.
            case LanguageManager.Language.ChineseSP:
                if (!chineseSP.ContainsKey(key)) return key;
                return chineseSP[key];

            case LanguageManager.Language.Japanese:
                if (!japanese.ContainsKey(key)) return key;
                return japanese[key];

            case LanguageManager.Language.Korean:
                if (!korean.ContainsKey(key)) return key;
                return korean[key];

            case LanguageManager.Language.French:
                if (!french.ContainsKey(key)) return key;
                return french[key];

            // Any other enum value returns the key unchanged.
            default:
                return key;
        }
    }
}
