/*
 * The player's inactive state, as on a game-over or level-end screen: entering it stops the unit's
 * Rigidbody2D.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class PlayerInActive : State
    {
        public override void Enter()
        {
            Rigidbody2D rb = stateMachine.GetComponent<Rigidbody2D>();
            if (rb != null)
            {
                rb.velocity = Vector2.zero;
                rb.angularVelocity = 0f;
            }
        }
    }
}
