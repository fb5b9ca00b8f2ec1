/*
 * Activates SoundObject on Player entry; nothing here turns it off again.
 */
using UnityEngine;

public class SoundOnCollideOnce : MonoBehaviour
{
    public GameObject SoundObject;
    
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            SoundObject.SetActive(true);

        }
    }
}
