/*
 * When the object starts, sets the Steam achievement named in achievementID and stores stats,
 * provided SteamManager reports Steamworks initialized; otherwise it only logs a warning.
 */
using Steamworks;
using UnityEngine;

public class AchievementTrigger : MonoBehaviour
{
    [SerializeField]
    private string achievementID;

    private void Start()
    {
        if (!SteamManager.Initialized)
        {
            Debug.LogWarning("Steamworks não inicializado.");
            return;
        }

        UnlockAchievement();
    }

    private void UnlockAchievement()
    {
        // A false result skips StoreStats and logs an error instead.
        if (SteamUserStats.SetAchievement(achievementID))
        {
            SteamUserStats.StoreStats(); // Confirmar mudanças no backend
            Debug.Log("Conquista " + achievementID + " desbloqueada com sucesso!");
        }
        else
        {
            Debug.LogError("Falha ao desbloquear conquista. Verifique o ID.");
        }
    }
}
