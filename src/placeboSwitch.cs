/*
 * Plays the same click as the coloured switches when a crate or the player enters or leaves, but
 * keeps no pressed state, so allSwitchesPressed has nothing to read from it.
 */
using UnityEngine;


public class placeboSwitch : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip SwitchSound;
    public Animator Button;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Crate"))
        {
            audioSource.PlayOneShot(SwitchSound, 1f);
        }
        if(collision.gameObject.CompareTag("Player"))
        {
            audioSource.PlayOneShot(SwitchSound, 1f);
        }

    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.CompareTag("Crate"))
        {
            audioSource.PlayOneShot(SwitchSound, 1f);
        }
        if(collision.gameObject.CompareTag("Player"))
        {
            audioSource.PlayOneShot(SwitchSound, 1f);
        }

    }
}
