/*
 * When the player enters, moves Object to teleportTarget's position, leaving its rotation
 * unchanged.
 */
using UnityEngine;

public class TeleportObject : MonoBehaviour
{
    public Transform teleportTarget;
    public GameObject Object;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Object.transform.position = teleportTarget.position;
        }
    }
}
