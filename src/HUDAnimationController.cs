/*
 * Shows one object from animatedSprites at a time and records each distinct index shown. Once
 * quantidadeParaDesbloquear different indexes have been seen, a locked button becomes interactable
 * and its Animator starts. Start first locks the button and disables its Animator, then shows
 * index 0, which already counts toward that goal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HUDAnimationController : MonoBehaviour
{
    [Header("Configuração das Animações")]
    public List<GameObject> animatedSprites;

    [Header("Configuração do Desbloqueio")]
    [Tooltip("Defina aqui quantas animações únicas precisam ser vistas para liberar o botão.")]
    [Range(1, 10)]
    public int quantidadeParaDesbloquear = 5;

    [Header("Referências do Botão Especial")]
    public Button animacaoBloqueadaButton;

    /// <summary>
    /// A set, so showing the same index again does not raise the count.
    /// </summary>
    private HashSet<int> animacoesClicadas = new HashSet<int>();
    private Animator buttonAnimator; 

    void Start()
    {
        if (animacaoBloqueadaButton != null)
        {
            animacaoBloqueadaButton.interactable = false;

            buttonAnimator = animacaoBloqueadaButton.GetComponent<Animator>();

            if (buttonAnimator != null)
            {
                // Keeps the button's animation still while it is locked.
                buttonAnimator.enabled = false;
            }
        }
        else
        {
            Debug.LogError("O botão de bloqueio não foi atribuído no Inspector!");
        }

        ActivateAnimation(0);
    }

    public void ActivateAnimation(int index)
    {
        // An out-of-range index changes nothing and is not counted.
        if (index < 0 || index >= animatedSprites.Count)
        {
            Debug.LogWarning("Índice de animação inválido: " + index);
            return;
        }

        for (int i = 0; i < animatedSprites.Count; i++)
        {
            animatedSprites[i].SetActive(i == index);
        }

        animacoesClicadas.Add(index);

        VerificarDesbloqueio();
    }

    private void VerificarDesbloqueio()
    {
        // With the goal at 5, showing indexes 0, 2, 2, 3, 4, 1 unlocks on the sixth call, when the
        // set becomes {0, 2, 3, 4, 1}.
        if (animacoesClicadas.Count >= quantidadeParaDesbloquear)
        {
            // The interactable check makes the unlock run once; later calls past the goal do
            // nothing.
            if (animacaoBloqueadaButton != null && !animacaoBloqueadaButton.interactable)
            {
                animacaoBloqueadaButton.interactable = true;

                if (buttonAnimator != null)
                {
                    buttonAnimator.enabled = true;
                }

                Debug.Log($"META ATINGIDA: {animacoesClicadas.Count} animações. Botão e Animator ATIVADOS!");
            }
        }
    }
}
