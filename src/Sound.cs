/*
 * Plays sfx through the AudioSource on the GameObject named "Sound Handler" the first time the
 * player enters this trigger. It stops that source every time the player exits.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
    public AudioClip sfx;
    /// <summary>
    /// Cleared on the first entry, so later entries never replay the clip.
    /// </summary>
    bool once = true;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && once == true)
        {
            once = false;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }
        
    }
    
    void OnTriggerExit(Collider other)
    {
        if( other.tag =="Player")
        {
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Stop();
        }
    }
    
    
    
}
