/*
 * Switches the Sound object on while a Player-tagged collider is inside this trigger and off when
 * that collider leaves.
 */
using UnityEngine;


public class SoundinCollider : MonoBehaviour
{
    public GameObject Sound;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Sound.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Sound.SetActive(false);
        }
    }
}
