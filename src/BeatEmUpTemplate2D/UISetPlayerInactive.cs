/*
 * Once this object is enabled and startDelay seconds have passed, every active StateMachine whose
 * unit type is Player is switched into the PlayerInActive state.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class UISetPlayerInactive : MonoBehaviour
    {
        public float startDelay = 3;

        void OnEnable()
        {
            StartCoroutine(SetPlayerInactive(startDelay));
        }

        System.Collections.IEnumerator SetPlayerInactive(float delay)
        {
            // This is scaled time, so the wait makes no progress while time scale is 0.
            yield return new WaitForSeconds(startDelay);
            foreach (StateMachine _player in FindObjectsOfType<StateMachine>())
            {
                if (_player.settings.unitType == UnitSettings.UnitType.Player)
                {
                    _player.SetState(new PlayerInActive());
                }
            }
        }
    }
}
