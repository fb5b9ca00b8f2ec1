/*
 * Sets the StartPlane bool on the assigned Animator when a Player-tagged collider enters; nothing
 * here resets it.
 */
using UnityEngine;

public class Plane : MonoBehaviour
{
    
    [SerializeField] private Animator PlaneStart;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlaneStart.SetBool("StartPlane", true);
        }
    }
}
