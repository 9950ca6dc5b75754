/*
 * Fades out a named music object once every listed enemy has died. While enabled, it listens to
 * HealthSystem.onUnitDeath and removes each dead listed unit from enemiesToDefeat. When the list
 * becomes empty, it finds the music GameObject by name and starts a coroutine that lowers its
 * AudioSource volume to zero over fadeDuration.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class MusicStop : MonoBehaviour
    {
        [Header("Configuração da Música")]
        [Tooltip("Escreva EXATAMENTE o nome do áudio da música como está na lista do AudioController.")]
        public string musicNameString;

        [Tooltip("Tempo (em segundos) para o volume chegar a zero.")]
        public float fadeDuration = 2f;

        [Header("Inimigos Alvo")]
        [Tooltip("Arraste aqui os inimigos que precisam morrer para a música parar.")]
        public List<GameObject> enemiesToDefeat;

        /// <summary>
        /// Set once the last enemy dies, so later deaths never start a second fade.
        /// </summary>
        private bool fadeTriggered = false;

        /// <summary>
        /// Deaths that happen while this component is disabled are not counted, because the handler
        /// is only subscribed here.
        /// </summary>
        void OnEnable()
        {
            // Escuta o evento GLOBAL do HealthSystem
            HealthSystem.onUnitDeath += OnUnitDeath;
        }

        void OnDisable()
        {
            HealthSystem.onUnitDeath -= OnUnitDeath;
        }

        private void OnUnitDeath(GameObject deadUnit)
        {
            // Se já parou a música ou se a lista está vazia, não faz nada
            if (fadeTriggered || enemiesToDefeat.Count == 0) return;

            // Verifica se o objeto que morreu está na lista nossa
            if (enemiesToDefeat.Contains(deadUnit))
            {
                // Remove drops only the first matching entry.
                enemiesToDefeat.Remove(deadUnit);

                // Se zerou a lista, hora de parar a música!
                if (enemiesToDefeat.Count == 0)
                {
                    fadeTriggered = true;
                    // This runs only once, when the death that empties the list arrives.
                    FindMusicAndFade();
                }
            }
        }

        private void FindMusicAndFade()
        {
            // Procura o objeto pelo NOME EXATO
            GameObject musicObj = GameObject.Find(musicNameString);

            if (musicObj != null)
            {
                // Pega o componente de som para manipular o volume
                AudioSource source = musicObj.GetComponent<AudioSource>();
                
                if (source != null)
                {
                    StartCoroutine(FadeOutRoutine(source));
                }
                else
                {
                    Debug.LogWarning($"Objeto da música encontrado, mas sem AudioSource.");
                }
            }
            else
            {
                Debug.LogWarning($"Não foi possível encontrar um objeto chamado '{musicNameString}' na cena. Verifique se a música já começou a tocar.");
            }
        }

        /// <summary>
        /// Lerps from the starting volume toward zero, one step per frame. For example, with
        /// fadeDuration 2 and a start volume of 0.8, after 1 second the volume is 0.4.
        /// </summary>
        System.Collections.IEnumerator FadeOutRoutine(AudioSource source)
        {
            float startVolume = source.volume;
            float timeElapsed = 0;

            // With a fadeDuration of zero or less, the loop is skipped and the volume drops to
            // zero at once.
            while (timeElapsed < fadeDuration)
            {
                if (source == null) yield break; // Segurança se a música for destruída antes de acabar

                source.volume = Mathf.Lerp(startVolume, 0f, timeElapsed / fadeDuration);
                timeElapsed += Time.deltaTime;
                yield return null;
            }
            
            // The last pass inside the loop uses a fraction below 1, so the volume is set to
            // exactly zero here.
            if (source != null) source.volume = 0f;
        }
    }
}
