/*
 * Hides an assigned button object at start when esconderAoIniciar is set, then shows it after
 * tempoDeEspera seconds from a coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

public class DelayedButtonActivator : MonoBehaviour
{
    [Header("Configurações")]
    [Tooltip("Arraste aqui o GameObject do botão que deve aparecer depois do tempo.")]
    public GameObject botaoAlvo;

    [Tooltip("Tempo em segundos para esperar antes de ativar o botão.")]
    public float tempoDeEspera = 5f;

    [Header("Opções")]
    [Tooltip("Se marcado, o script vai esconder o botão automaticamente assim que o jogo começar.")]
    public bool esconderAoIniciar = true;

    void Start()
    {
        if (botaoAlvo == null)
        {
            Debug.LogError("ERRO: Você esqueceu de arrastar o botão para o script DelayedButtonActivator!");
            return;
        }

        if (esconderAoIniciar)
        {
            botaoAlvo.SetActive(false);
        }

        StartCoroutine(RotinaDeAtivacao());
    }

    IEnumerator RotinaDeAtivacao()
    {
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the button never appears,
        // and at 0.5 a 5 second wait takes 10 real seconds.
        yield return new WaitForSeconds(tempoDeEspera);

        // Checked again because the object may have been destroyed during the wait.
        if (botaoAlvo != null)
        {
            botaoAlvo.SetActive(true);

            Debug.Log("O Botão foi ativado após " + tempoDeEspera + " segundos.");
        }
    }
}
