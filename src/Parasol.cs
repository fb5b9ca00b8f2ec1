/*
 * Plays the Boing clip once on audioSource whenever a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class Parasol : MonoBehaviour
{
    public AudioSource audioSource; // Reference to the AudioSource component                  
    public AudioClip Boing; 

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {                               
                audioSource.PlayOneShot(Boing, 1);
        }
    }
}
