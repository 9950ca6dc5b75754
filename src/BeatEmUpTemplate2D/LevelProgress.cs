/*
 * Static fields hold completed level names and a last-level flag, and they keep their values
 * across scene loads.
 */
using System.Collections.Generic;

namespace BeatEmUpTemplate2D
{
    public static class LevelProgress
    {
        public static List<string> levelsCompleted = new List<string>();
        public static bool isLastLevel;
    }
}
