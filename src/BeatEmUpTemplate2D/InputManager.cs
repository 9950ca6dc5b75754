/*
 * Reads the player's input from the current keyboard and gamepad. SetInputState(false) turns it
 * all off, the pause key included, until SetInputState(true).
 */
using UnityEngine.InputSystem;

namespace BeatEmUpTemplate2D
{
    public static class InputManager
    {
        private static bool inputEnabled = true;

        public static void SetInputState(bool state)
        {
            inputEnabled = state;
        }

        /// <summary>
        /// True only in the frame in which Escape or the gamepad's Start is pressed.
        /// </summary>
        public static bool PauseKeyDown()
        {
            if (!inputEnabled) return false;

            return (Keyboard.current != null && Keyboard.current.escapeKey.wasPressedThisFrame)
                || (Gamepad.current != null && Gamepad.current.startButton.wasPressedThisFrame);
        }
    }
}
