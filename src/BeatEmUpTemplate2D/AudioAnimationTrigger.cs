/*
 * Passes a sound name given by the caller straight to AudioController.PlaySFX, with no position.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class AudioAnimationTrigger : MonoBehaviour
    {

        public void PlaySoundFromAnimation(string soundName)
        {
            AudioController.PlaySFX(soundName);
        }
    }
}
