/*
 * Serializable data for one level: its names, the scene to load, locked and unlocked images, and
 * lock flags; locked is hidden from the Inspector.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    [System.Serializable]
    public class Level
    {
        public string levelName;
        public string levelDisplayText;
        public string levelToLoad = "";

        public Sprite levelImageLocked;
        public Sprite levelImageUnlocked;

        public bool alwaysUnlocked = true;
        [HideInInspector] public bool locked;
    }
}
