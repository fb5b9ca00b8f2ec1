/*
 * Tracks the pink tent switch, setting pressed for a crate and pressedplayer for the player, and
 * allSwitchesPressed reads both flags every frame. SwitchSound plays whenever either one enters or
 * leaves.
 */
using UnityEngine;


public class pinkSwitch : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip SwitchSound;
    public Animator Button;
    /// <summary>
    /// Follows crate entry and exit only; the player's presence goes to pressedplayer instead.
    /// </summary>
    public bool pressed;
    public bool pressedplayer;


    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Crate"))
        {
            pressed = true;
            audioSource.PlayOneShot(SwitchSound, 1f);
        }

        if(collision.gameObject.CompareTag("Player"))
        {
            pressedplayer = true;
            audioSource.PlayOneShot(SwitchSound, 1f);
        }

    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.CompareTag("Crate"))
        {
            pressed = false;
            audioSource.PlayOneShot(SwitchSound, 1f);

        }

        if (collision.gameObject.CompareTag("Player"))
        {
            pressedplayer = false;
            audioSource.PlayOneShot(SwitchSound, 1f);
        }

    }
}
