/*
 * Stand-in for the engine's static services: Time, Debug (printed to the console with its level),
 * Application.Quit (ends the running host), PlayerPrefs (kept in the file EngineHost.prefsPath)
 * and Screen (the monitor, the window's size and its fullscreen mode).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => EngineHost.quitRequested = true;
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> saved;

        /// <summary>
        /// Read from the file at first use after a start or a reset; written back by Save.
        /// </summary>
        private static Dictionary<string, int> Values => saved ??= File.Exists(EngineHost.prefsPath)
            ? File.ReadAllLines(EngineHost.prefsPath).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        /// <summary>
        /// Values reach the file only through Save in this stub, while Unity also writes
        /// preferences to disk when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(EngineHost.prefsPath, Values.Select(p => p.Key + "=" + p.Value));

        internal static void Reload() => saved = null;
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public static class Screen
    {
        public static Resolution currentResolution => EngineHost.monitor;
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static FullScreenMode fullScreenMode { get; set; }

        public static bool fullScreen
        {
            get => fullScreenMode != FullScreenMode.Windowed;
            set => fullScreenMode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed);
        }

        /// <summary>
        /// The new size and mode take effect at once in this stub, while Unity applies a resolution
        /// switch when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
        }
    }
}
