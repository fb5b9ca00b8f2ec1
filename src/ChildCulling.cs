using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows or hides Room one second after the player enters or leaves this trigger.
/// </summary>
public class ChildCulling : MonoBehaviour
{
    public GameObject Room;
    private bool collisionCheckInProgress = false;

    void OnTriggerEnter(Collider other)
    {
        // A newer enter or exit replaces the one still waiting, so the last one decides.
        if (other.CompareTag("Player"))
        {
            if (collisionCheckInProgress) StopAllCoroutines();
            StartCoroutine(DelayedCollisionCheck());
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (collisionCheckInProgress) StopAllCoroutines();
            // Start a coroutine for delayed collision check
            StartCoroutine(DelayedCollisionCheckDisable());
        }
    }

    /// <summary>
    /// The flag is cleared only after SetActive, so it marks a check still waiting.
    /// </summary>
    IEnumerator DelayedCollisionCheck()
    {
        collisionCheckInProgress = true;
        yield return new WaitForSeconds(1.0f);
        Room.SetActive(true);
        collisionCheckInProgress = false;
    }

        IEnumerator DelayedCollisionCheckDisable()
    {
        collisionCheckInProgress = true;
        yield return new WaitForSeconds(1.0f); 
        Room.SetActive(false);
        collisionCheckInProgress = false;
    }
}
