/*
 * A single persistent instance keeps the game window at 16:9. At start it sizes the window to
 * about 80% of the monitor, in windowed mode it corrects manual resizes each frame, and it offers
 * a fullscreen size that fits the monitor. FullscreenToggle reaches ApplySmart169 and
 * ApplyMax169Fullscreen through Instance.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour
{
    public static ResolutionManager Instance;

    float targetAspect = 16f / 9f;

    private int lastWidth;
    private int lastHeight;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        ApplySmart169();

        lastWidth = Screen.width;
        lastHeight = Screen.height;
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

    public void ApplySmart169()
    {
        Resolution monitor = Screen.currentResolution;

        // Does nothing while fullscreen; FullscreenToggle sets windowed mode before calling it.
        if (Screen.fullScreen) return;

        // Height comes first: a 1920x1080 monitor gives 864 and 1536. On 1280x1024 the width would
        // be 1456, wider than the monitor, so the width is taken first instead: 1024 wide and 576
        // high.
        int h = Mathf.RoundToInt(monitor.height * 0.8f);
        int w = Mathf.RoundToInt(h * targetAspect);

        if (w > monitor.width)
        {
            w = Mathf.RoundToInt(monitor.width * 0.8f);
            h = Mathf.RoundToInt(w / targetAspect);
        }

        Screen.SetResolution(w, h, false);
    }

    public void EnforceAspectRatio()
    {
        int w = Screen.width;
        int h = Screen.height;

        // The side that moved more since the last applied size is kept, and the other follows
        // 16:9.
        if (Mathf.Abs(w - lastWidth) >= Mathf.Abs(h - lastHeight))
        {
            h = Mathf.RoundToInt(w / targetAspect);
        }
        else
        {
            w = Mathf.RoundToInt(h * targetAspect);
        }

        Screen.SetResolution(w, h, false);

        lastWidth = w;
        lastHeight = h;
    }

    public void ApplyMax169Fullscreen()
    {
        Resolution monitor = Screen.currentResolution;
        int w = monitor.width;

        // Width comes first: a 2560x1080 monitor gives 1440, which is too tall, so the height
        // becomes 1080 and the width 1920.
        int h = Mathf.RoundToInt(w / targetAspect);

        if (h > monitor.height)
        {
            h = monitor.height;
            w = Mathf.RoundToInt(h * targetAspect);
        }

        Screen.SetResolution(w, h, FullScreenMode.FullScreenWindow);
    }
}
