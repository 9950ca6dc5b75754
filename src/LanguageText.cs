/*
 * Fills a TextMeshPro or legacy UI Text on the same GameObject with the value LanguageDatabase
 * returns for key in the current language. It rewrites that text each time LanguageManager raises
 * OnLanguageChanged, subscribing in Start and unsubscribing in OnDestroy.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour
{
    public string key;

    private TMP_Text tmpText;
    private Text uiText;

    void Start()
    {
        tmpText = GetComponent<TMP_Text>();
        uiText = GetComponent<Text>();

        // Either failed check returns before subscribing, so the label is never filled or
        // refreshed.
        if (tmpText == null && uiText == null)
        {
            Debug.LogError($"[LanguageText] Nenhum componente de texto encontrado em {gameObject.name}. Use TMP_Text ou UI.Text.");
            return;
        }

        if (LanguageManager.Instance == null)
        {
            Debug.LogError("[LanguageText] LanguageManager não encontrado.");
            return;
        }

        UpdateText();
        LanguageManager.Instance.OnLanguageChanged += UpdateText;
    }

    void OnDestroy()
    {
        if (LanguageManager.Instance != null)
        {
            LanguageManager.Instance.OnLanguageChanged -= UpdateText;
        }
    }

    void UpdateText()
    {
        string localizedValue = LanguageDatabase.GetLocalizedValue(key, LanguageManager.Instance.CurrentLanguage);

        // Both components are written when both exist on the object.
        if (tmpText != null)
            tmpText.text = localizedValue;

        if (uiText != null)
            uiText.text = localizedValue;
    }
}
