/*
 * Sets the crusher animator's Start bool to false when the player enters.
 */
using UnityEngine;

public class StopCrusher : MonoBehaviour
{
    public Animator Crusher;

     void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
           Crusher.SetBool("Start", false);
        }
    }
}
