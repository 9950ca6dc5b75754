/*
 * Reveals a TextMeshPro text one character at a time by raising maxVisibleCharacters, leaving the
 * string unchanged. On enable it can type whatever text is already set. ComecarADigitar replaces
 * the text and restarts the reveal, and MostrarTudoInstantaneamente stops it and shows everything.
 * Only the coroutine in corrotinaAtual is tracked, so only that reveal can be stopped.
 */
using UnityEngine;
using TMPro;
using System.Collections;

public class TypewriterEffect : MonoBehaviour
{
    [Header("Configurações")]
    public TMP_Text componenteDeTexto;
    public float atrasoEntreLetras = 0.05f;
    public bool escreverAoIniciar = true;

    private Coroutine corrotinaAtual;

    void Awake()
    {
        if (componenteDeTexto == null)
        {
            componenteDeTexto = GetComponent<TMP_Text>();
        }

        if (componenteDeTexto != null)
        {
            // Hidden from the start so the full text does not appear before typing begins.
            componenteDeTexto.maxVisibleCharacters = 0;
        }
    }

    void OnEnable()
    {
        if (escreverAoIniciar && componenteDeTexto != null)
        {
            componenteDeTexto.maxVisibleCharacters = 0;
            StartCoroutine(EsperarFrameParaDigitar());
        }
    }

    IEnumerator EsperarFrameParaDigitar()
    {
        // Two frames pass before the text is read, so text assigned by other scripts in their
        // Start is typed instead of an earlier value.
        yield return null;
        yield return null; 

        if (!string.IsNullOrEmpty(componenteDeTexto.text))
        {
            ComecarADigitar(componenteDeTexto.text);
        }
    }

    public void ComecarADigitar(string textoParaEscrever)
    {
        if (componenteDeTexto == null) return;

        if (corrotinaAtual != null) StopCoroutine(corrotinaAtual);

        componenteDeTexto.text = textoParaEscrever;
        componenteDeTexto.maxVisibleCharacters = 0;

        // On an inactive object no coroutine starts and the text stays hidden until OnEnable types
        // it, if escreverAoIniciar is set.
        if (gameObject.activeInHierarchy)
        {
            corrotinaAtual = StartCoroutine(RotinaDeDigitacao());
        }
    }

    IEnumerator RotinaDeDigitacao()
    {
        yield return null;

        // Lays out the new text now so characterCount matches it.
        componenteDeTexto.ForceMeshUpdate();
        TMP_TextInfo textInfo = componenteDeTexto.textInfo;
        int totalCaracteres = textInfo.characterCount;

        // Runs up to and including totalCaracteres so the last character gets its own step: 3
        // characters take 4 steps, about 0.2 seconds at the default delay.
        for (int i = 0; i <= totalCaracteres; i++)
        {
            componenteDeTexto.maxVisibleCharacters = i;
            // A realtime wait keeps typing while Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(atrasoEntreLetras);
        }

        // int.MaxValue lifts the limit so later text changes appear in full.
        componenteDeTexto.maxVisibleCharacters = int.MaxValue;
        corrotinaAtual = null;
    }

    public void MostrarTudoInstantaneamente()
    {
        if (corrotinaAtual != null)
        {
            StopCoroutine(corrotinaAtual);
            corrotinaAtual = null;
        }

        componenteDeTexto.maxVisibleCharacters = int.MaxValue;
    }
}
