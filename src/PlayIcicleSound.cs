using UnityEngine;

public class PlayIcicleSound : MonoBehaviour
{
    public AudioSource audioSource; // Reference to the AudioSource component                  
    public AudioClip icicleFall;
    public bool playerNearby; // Player enters trigger zone

            
    /// <summary>
    /// Does nothing unless IcicleTrigger has reported the player inside its zone.
    /// </summary>
    public void PlayIcicleSound1()
    {
        if (playerNearby) // If player enter trigger zone
        {
            audioSource.PlayOneShot(icicleFall, 1f);
        }      
    }
}
