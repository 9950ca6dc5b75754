/*
 * The unit's settings component; unitType tells the player's unit from the enemies'.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class UnitSettings : MonoBehaviour
    {
        public enum UnitType { Player, Enemy }

        [Header("Unidade")]
        public UnitType unitType = UnitType.Enemy;
    }
}
