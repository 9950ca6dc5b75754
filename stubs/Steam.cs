/*
 * Stand-in for Steam (the Steamworks API and its SteamManager script); no Steam client is
 * contacted. SteamManager reports Initialized once one has woken, standing for the Steam API
 * starting with the client running. SetAchievement unlocks a non-empty ID while Steam runs, and
 * StoreStats stores what was unlocked in stored, where the host reads it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    private static SteamManager instance;

    public static bool Initialized => instance != null;

    private void Awake()
    {
        instance = this;
    }
}

namespace Steamworks
{
    public static class SteamUserStats
    {
        private static readonly HashSet<string> unlocked = new HashSet<string>();

        public static readonly HashSet<string> stored = new HashSet<string>();

        public static bool SetAchievement(string pchName)
        {
            if (!SteamManager.Initialized || string.IsNullOrEmpty(pchName)) return false;
            unlocked.Add(pchName);
            return true;
        }

        public static bool StoreStats()
        {
            stored.UnionWith(unlocked);
            return SteamManager.Initialized;
        }

        internal static void Reset()
        {
            unlocked.Clear();
            stored.Clear();
        }
    }
}
