/*
 * Plays the Sound clip once on the assigned source each time the player enters this trigger.
 */
using UnityEngine;

public class soundOnCollision : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip Sound;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            audioSource.PlayOneShot(Sound, 1f);           
        }
    }
}
