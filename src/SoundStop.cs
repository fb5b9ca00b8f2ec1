/*
 * Any collision, with no tag check, stops the "Sound Handler" object's AudioSource.
 */
using UnityEngine;

public class SoundStop : MonoBehaviour
{
    public Sound audioScript;
    
    void OnCollisionEnter(Collision other)
    {
        
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Stop();
    }
    
    
   
    
}
