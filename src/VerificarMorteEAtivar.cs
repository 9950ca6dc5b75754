/*
 * Checks the listed enemies every frame and, once none has a HealthSystem with currentHp above
 * zero, activates prefabAtivacao after delay seconds. The inimigosMorreram flag makes this happen
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BeatEmUpTemplate2D;

public class VerificarMorteEAtivar : MonoBehaviour
{
    public List<GameObject> inimigos; 
    public GameObject prefabAtivacao; 
    public float delay = 2f; 
    private bool inimigosMorreram = false; 

    void Update()
    {
        bool todosMortos = true;

        foreach (GameObject inimigo in inimigos)
        {
            // Destroyed or unassigned entries, and entries without a HealthSystem, count as dead,
            // so an empty list triggers on the first frame.
            if (inimigo != null) 
            {
                HealthSystem hs = inimigo.GetComponent<HealthSystem>();
                if (hs != null && hs.currentHp > 0)
                {
                    todosMortos = false;
                    break;
                }
            }
        }

        if (todosMortos && !inimigosMorreram)
        {
            inimigosMorreram = true;
            StartCoroutine(AtivarPrefabComDelay());
        }
    }

    IEnumerator AtivarPrefabComDelay()
    {
        // Scaled time, so the delay stretches or stops with Time.timeScale.
        yield return new WaitForSeconds(delay); 
        AtivarPrefab();
    }

    void AtivarPrefab()
    {
        prefabAtivacao.SetActive(true);
    }
}
