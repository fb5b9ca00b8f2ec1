/*
 * Fades the signpost UI in while the player stands in the trigger and out when they leave, using
 * the FadeIn bool.
 */
using UnityEngine;

public class Sign : MonoBehaviour
{
    public Animator SignpostUI;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            SignpostUI.SetBool("FadeIn", true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            SignpostUI.SetBool("FadeIn", false);
        }
    }
}
