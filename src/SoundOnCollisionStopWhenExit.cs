/*
 * Keeps SeasideSoundCollider active only while a Player-tagged collider is inside this trigger,
 * switching it on at entry and off at exit.
 */
using UnityEngine;

public class SoundOnCollisionStopWhenExit : MonoBehaviour
{
    public GameObject SeasideSoundCollider;
    
    void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            SeasideSoundCollider.SetActive(false);

        }
    }
    
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            SeasideSoundCollider.SetActive(true);

        }
    }
}
