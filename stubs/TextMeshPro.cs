/*
 * Stand-in for TextMeshPro (TMPro): a text with a visible-character limit, whose textInfo counts
 * the text's characters as of the last ForceMeshUpdate, and a dropdown's selected value.
 */
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text;
        public int maxVisibleCharacters = 99999;

        public TMP_TextInfo textInfo { get; } = new TMP_TextInfo();

        public void ForceMeshUpdate() => textInfo.characterCount = text?.Length ?? 0;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_TextInfo
    {
        public int characterCount;
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }
}
