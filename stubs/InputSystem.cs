/*
 * Stand-in for the Input System package (UnityEngine.InputSystem): the current keyboard and
 * gamepad, whose controls EngineHost presses for one frame. A button counts as pressed from 0.5.
 */
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputControl
    {
        internal static readonly List<InputControl> all = new List<InputControl>();
        internal float amount;
        private int pressFrame;

        public InputControl() => all.Add(this);

        internal void Press(float value)
        {
            amount = value;
            pressFrame = Time.frameCount + 1;
        }

        internal bool PressedThisFrame => pressFrame == Time.frameCount;
    }

    public class ButtonControl : InputControl
    {
        public bool isPressed => amount >= 0.5f;
        public bool wasPressedThisFrame => isPressed && PressedThisFrame;
    }

    public class Vector2Control : InputControl
    {
        /// <summary>
        /// Only x carries the pressed amount and y is always 0 in this stub, while the package's
        /// Vector2Control reports both axes of a stick or dpad.
        /// </summary>
        public Vector2 ReadValue() => new Vector2(amount, 0f);
    }

    public class Keyboard
    {
        private readonly Dictionary<string, ButtonControl> keys = new Dictionary<string, ButtonControl>();

        public static Keyboard current { get; internal set; }

        public ButtonControl anyKey { get; } = new ButtonControl();
        public ButtonControl escapeKey => Key("escape");

        internal ButtonControl Key(string name) => keys.TryGetValue(name, out ButtonControl key) ? key : keys[name] = new ButtonControl();
    }

    public class Gamepad
    {
        public static Gamepad current { get; internal set; }

        public readonly ButtonControl buttonSouth = new ButtonControl(), buttonNorth = new ButtonControl(),
            buttonEast = new ButtonControl(), buttonWest = new ButtonControl(),
            leftTrigger = new ButtonControl(), rightTrigger = new ButtonControl(),
            leftShoulder = new ButtonControl(), rightShoulder = new ButtonControl(),
            leftStickButton = new ButtonControl(), rightStickButton = new ButtonControl(),
            selectButton = new ButtonControl(), startButton = new ButtonControl();

        public readonly Vector2Control leftStick = new Vector2Control(), rightStick = new Vector2Control(), dpad = new Vector2Control();
    }
}
