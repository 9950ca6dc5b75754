/*
 * Each frame, shows joystickSprite on this object's Image when InputDetector reports Gamepad and
 * keyboardSprite otherwise, so prompts follow the last device used.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButtonImage : MonoBehaviour
{
    public Sprite keyboardSprite;
    public Sprite joystickSprite;
    private Image buttonImage;

    void Start()
    {
        // Needs an Image on this GameObject; UpdateButtonImage also needs an InputDetector whose
        // Awake has already set Instance.
        buttonImage = GetComponent<Image>();
        UpdateButtonImage();
    }

    void Update()
    {
        UpdateButtonImage();
    }

    void UpdateButtonImage()
    {
        switch (InputDetector.Instance.currentInputType)
        {
            case InputDetector.InputType.Gamepad:
                ChangeToJoystick();
                break;
            default:
                ChangeToKeyboard();
                break;
        }
    }

    void ChangeToKeyboard()
    {
        buttonImage.sprite = keyboardSprite;
    }

    void ChangeToJoystick()
    {
        buttonImage.sprite = joystickSprite;
    }
}
