/*
 * The enemy's AI: while AI_Active, each frame it moves its unit toward the player's unit through
 * its Rigidbody2D; while not, it does nothing.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class EnemyBehaviour : MonoBehaviour
    {
        [Tooltip("Velocidade com que o inimigo anda até o jogador.")]
        public float moveSpeed = 2f;

        [HideInInspector] public bool AI_Active = true;

        private Rigidbody2D rb;
        private Transform target;

        void Start()
        {
            rb = GetComponent<Rigidbody2D>();

            foreach (UnitSettings unit in FindObjectsOfType<UnitSettings>())
            {
                if (unit.unitType == UnitSettings.UnitType.Player)
                {
                    target = unit.transform;
                }
            }
        }

        void Update()
        {
            if (!AI_Active || target == null) return;

            Vector2 direction = target.position - transform.position;
            rb.velocity = direction.normalized * moveSpeed;
        }
    }
}
