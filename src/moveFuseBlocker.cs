/*
 * While the player stands in this trigger, the blocker animator's Moving flag is on and the Rumble
 * clip plays on the shared "Sound Handler" source; leaving turns Moving off, plays Boing on the
 * local source and stops the shared one.
 */
using UnityEngine;

public class moveFuseBlocker : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip Rumble;
    public AudioClip Boing;
    public Animator Blockage;
    int x;



    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Blockage.SetBool("Moving", true);

            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = Rumble;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Blockage.SetBool("Moving", false);
            
            audioSource.PlayOneShot(Boing, 1f);
            // Stop halts whatever the shared source is playing at that moment, not only Rumble.
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Stop();
        }
    }
}
