/*
 * Keeps one language setting for the whole game. It is restored from PlayerPrefs on startup and
 * saved on every change, and subscribers to OnLanguageChanged refresh their text when it changes.
 * A second instance created by a later scene destroys itself in Awake, so the first one survives
 * scene loads.
 */
using System;
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    public static LanguageManager Instance;

    public enum Language { Portuguese, English, Spanish, Russian, Chinese, ChineseSP, Japanese, Korean, French }
    public Language CurrentLanguage { get; private set; } = Language.English;

    public event Action OnLanguageChanged;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
        LoadLanguageFromPrefs();
    }

    public void SetLanguage(Language language)
    {
        CurrentLanguage = language;

        // Stored as the enum's ordinal, so reordering Language entries changes what a saved value
        // maps to.
        PlayerPrefs.SetInt("SelectedLanguage", (int)language);
        PlayerPrefs.Save();

        // Raised after saving, so subscribers reading CurrentLanguage see the new value.
        OnLanguageChanged?.Invoke();
    }

    void LoadLanguageFromPrefs()
    {
        if (PlayerPrefs.HasKey("SelectedLanguage"))
        {
            int savedLang = PlayerPrefs.GetInt("SelectedLanguage");
            CurrentLanguage = (Language)savedLang;
        }
    }
}
