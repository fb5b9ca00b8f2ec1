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
        // While a delay is running, other enter or exit events are ignored. Leaving within a
        // second of entering therefore does not hide the room.
        if (!collisionCheckInProgress && other.CompareTag("Player"))
        {
            StartCoroutine(DelayedCollisionCheck());
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (!collisionCheckInProgress && other.CompareTag("Player"))
        {
            // Start a coroutine for delayed collision check
            StartCoroutine(DelayedCollisionCheckDisable());
        }
    }

    /// <summary>
    /// The flag is cleared only after SetActive, so the guarded window lasts the full second.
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
