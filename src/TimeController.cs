/*
 * Sets the global game speed through Time.timeScale, starting at normal speed and restoring it on
 * destroy so a changed scale does not outlive the object.
 */
using UnityEngine;

public class TimeController : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1f;
    }

    public void SetTimeScale(float newSpeed)
    {
        // Zero is allowed and pauses scaled time.
        if (newSpeed >= 0)
        {
            Time.timeScale = newSpeed;
            Debug.Log("Time Scale alterado para: " + newSpeed);
        }
        else
        {
            Debug.LogWarning("Não é possível usar uma velocidade negativa.");
        }
    }

    void OnDestroy()
    {
        Time.timeScale = 1f;
    }
}
