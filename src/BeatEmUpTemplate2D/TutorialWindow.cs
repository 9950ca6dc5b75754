/*
 * Pauses gameplay for as long as the tutorial window's GameObject is active. Enabling it turns off
 * player input and every enemy's AI, and it can also zero character velocities and stop time.
 * Disabling it restores input, AI and time scale, so any path that deactivates the object ends the
 * pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BeatEmUpTemplate2D
{
    public class TutorialWindow : MonoBehaviour
    {
        [Header("Configurações")]
        public bool freezeTimeScale = false;
        /// <summary>
        /// When true, moving non-kinematic bodies are stopped once on open; zeroed velocities are
        /// not restored when the window closes.
        /// </summary>
        public bool stopRigidbodies = true;

        private void OnEnable()
        {
            FreezeGameplay();
        }

        private void OnDisable()
        {
            UnfreezeGameplay();
        }

        public void CloseWindow()
        {
            // Ao fechar a janela, o próprio OnDisable vai chamar o UnfreezeGameplay()
            gameObject.SetActive(false);
        }

        private void FreezeGameplay()
        {
            // Desativa os Scripts de Input do InputManager
            InputManager.SetInputState(false);

            // Pausa os inimigos
            ToggleEnemiesAI(false);

            // Zera a velocidade dos Rigidbodies dos personagens
            if (stopRigidbodies)
            {
                StopAllCharactersMovement();
            }

            // (Opcional) Congela a passagem de tempo do jogo
            if (freezeTimeScale)
            {
                // A time scale of 0 also stalls scaled-time waits and physics until the window is
                // disabled.
                Time.timeScale = 0f;
            }
        }

        private void UnfreezeGameplay()
        {
            // Devolve o controle ao jogador
            InputManager.SetInputState(true);

            // Devolve o movimento aos bonecos
            ToggleEnemiesAI(true);

            // Se o tempo foi congelado, volta a velocidade normal
            if (freezeTimeScale)
            {
                Time.timeScale = 1f;
            }
        }

        // ==========================================
        // MÉTODOS AUXILIARES PARA CONGELAMENTO
        // ==========================================

        private void ToggleEnemiesAI(bool state)
        {
            // Aplica o estado desejado ("state") à IA de todos os inimigos
            EnemyBehaviour[] allEnemies = FindObjectsOfType<EnemyBehaviour>(true);

            // The true argument also gathers enemies on inactive GameObjects, so ones that are not
            // active yet get paused too.
            foreach (EnemyBehaviour enemy in allEnemies)
            {
                // true = IA ativa. false = IA desativada.
                enemy.AI_Active = state;
            }
        }

        private void StopAllCharactersMovement()
        {
            // Congela apenas os Rigidbody2D (Unit Settings cobre os bonecos andando pelo cenário)
            UnitSettings[] allUnits = FindObjectsOfType<UnitSettings>(true);

            foreach (UnitSettings unit in allUnits)
            {
                Rigidbody2D rb = unit.GetComponent<Rigidbody2D>();
                // Kinematic bodies are skipped because their velocity is not driven by physics
                // here.
                if (rb != null && !rb.isKinematic)
                {
                    rb.velocity = Vector2.zero;
                    rb.angularVelocity = 0f;
                }
            }
        }
    }
}
