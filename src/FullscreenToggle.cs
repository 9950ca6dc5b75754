/*
 * Restores the saved fullscreen choice (on by default) into a Toggle and the screen at start, then
 * saves each later change and applies it through ResolutionManager. In windowed mode it snaps
 * manual resizes back to 16:9 every frame, tracking the last size it set so it can tell which edge
 * was dragged.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullscreenToggle : MonoBehaviour
{
    public Toggle fullscreenToggle;
    float targetAspect = 16f / 9f;
    private int lastWidth;
    private int lastHeight;

    void Start()
    {
        bool isFullscreen = PlayerPrefs.GetInt("FullscreenPreference", 1) == 1;

        // Set without notification so restoring the saved state does not run OnToggleClicked and
        // rewrite the preference.
        fullscreenToggle.SetIsOnWithoutNotify(isFullscreen);

        ApplyFullscreen(isFullscreen);

        lastWidth = Screen.width;
        lastHeight = Screen.height;

        // The lambda ignores the event argument and reads isOn, which holds the same value.
        fullscreenToggle.onValueChanged.AddListener(val => { OnToggleClicked(fullscreenToggle.isOn); });
    }

    void Update()
    {
        if (!Screen.fullScreen)
        {
            if (Screen.width != lastWidth || Screen.height != lastHeight)
            {
                EnforceAspectRatio();
            }
        }
    }

    public void OnToggleClicked(bool isFullscreen)
    {
        PlayerPrefs.SetInt("FullscreenPreference", isFullscreen ? 1 : 0);
        PlayerPrefs.Save();

        // With no ResolutionManager the choice is only saved, and Start applies it on the next
        // run.
        if (ResolutionManager.Instance != null)
        {
            if (isFullscreen)
            {
                ResolutionManager.Instance.ApplyMax169Fullscreen();
            }
            else
            {
                Screen.fullScreenMode = FullScreenMode.Windowed;
                ResolutionManager.Instance.ApplySmart169();
            }
        }
    }

    private void ApplyFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;

        if (isFullscreen)
        {
            Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
        }
        else
        {
            Screen.fullScreenMode = FullScreenMode.Windowed;

            EnforceAspectRatio();
        }
    }

    private void EnforceAspectRatio()
    {
        int width = Screen.width;
        int height = Screen.height;

        // The side that changed more since the last applied size is kept and the other is derived:
        // dragging 1280x720 to 1600x730 keeps the width and gives 1600x900.
        if (Mathf.Abs(width - lastWidth) >= Mathf.Abs(height - lastHeight))
        {
            height = Mathf.RoundToInt(width / targetAspect);
        }
        else
        {
            width = Mathf.RoundToInt(height * targetAspect);
        }

        Screen.SetResolution(width, height, false);

        lastWidth = width;
        lastHeight = height;
    }
}
