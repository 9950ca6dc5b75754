/*
 * The unit's health. currentHp starts at maxHp and each hit lowers it, never below zero; the hit
 * that brings it to zero raises the static onUnitDeath with this unit's GameObject, once.
 */
using System;
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class HealthSystem : MonoBehaviour
    {
        [Header("Vida")]
        public int maxHp = 20;
        public int currentHp;

        /// <summary>
        /// Raised for every unit that dies, whoever it is; MusicStop picks out its own enemies.
        /// </summary>
        public static event Action<GameObject> onUnitDeath;

        void Awake()
        {
            currentHp = maxHp;
        }

        public void SubtractHealth(int damage)
        {
            // Uma unidade morta não leva mais dano, então a morte é avisada uma vez só.
            if (currentHp <= 0) return;

            currentHp = Mathf.Max(currentHp - damage, 0);

            if (currentHp == 0)
            {
                onUnitDeath?.Invoke(gameObject);
            }
        }
    }
}
