/*
 * Records in the static Instance which device last gave input: Update polls the current keyboard
 * and gamepad each frame, and the type persists until the other device is used; it starts as
 * Keyboard.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class InputDetector : MonoBehaviour
{
    public static InputDetector Instance { get; private set; }
    public enum InputType { Keyboard, Gamepad }
    public InputType currentInputType { get; private set; }

    void Awake()
    {
        // Each Awake overwrites Instance, so the last detector to wake is the one read.
        Instance = this;
    }
    void Update()
    {
        // Detectando ação no teclado
        if (Keyboard.current != null && Keyboard.current.anyKey.isPressed)
        {
            currentInputType = InputType.Keyboard;
        }

        // Detectando ação no joystick e que seja realmente uma interação
        if (Gamepad.current != null && IsGamepadInputDetected())
        {
            // Checked after the keyboard, so Gamepad wins when both are used in one frame.
            currentInputType = InputType.Gamepad;
        }
    }

    bool IsGamepadInputDetected()
    {
        var gamepad = Gamepad.current;
        // Stick magnitudes up to 0.3 and dpad up to 0.1 don't count as input.
        if (gamepad.buttonSouth.isPressed || gamepad.buttonNorth.isPressed ||
            gamepad.buttonEast.isPressed || gamepad.buttonWest.isPressed ||
            gamepad.leftStick.ReadValue().magnitude > 0.3f ||
            gamepad.rightStick.ReadValue().magnitude > 0.3f ||
            gamepad.dpad.ReadValue().magnitude > 0.1f ||
            gamepad.leftTrigger.isPressed || gamepad.rightTrigger.isPressed ||
            gamepad.leftShoulder.isPressed || gamepad.rightShoulder.isPressed ||
            gamepad.leftStickButton.isPressed || gamepad.rightStickButton.isPressed ||
            gamepad.selectButton.isPressed || gamepad.startButton.isPressed)
        {
            return true;
        }
        return false;
    }
}
