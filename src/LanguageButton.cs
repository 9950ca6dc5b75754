/*
 * Each public parameterless method can be bound to a button's click event and forwards one fixed
 * language value to the shared LanguageManager instance; the class keeps no state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageButton : MonoBehaviour
{
    /// <summary>
    /// LanguageManager.Instance is read on every call, so it must exist before any button is
    /// pressed, or the call throws.
    /// </summary>
    public void SetPortuguese() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.Portuguese);
    public void SetEnglish() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.English);
    public void SetSpanish() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.Spanish);
    public void SetRussian() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.Russian);
    public void SetChinese() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.Chinese);
    public void SetChineseSP() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.ChineseSP);
    public void SetJapanese() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.Japanese);
    public void SetKorean() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.Korean);
    public void SetFrench() => LanguageManager.Instance.SetLanguage(LanguageManager.Language.French);
}
