/*
 * Turns on the Animator's "Shrink" flag while the player is inside the trigger, and turns it off
 * shrinkTime seconds after the player leaves.
 */
using System.Collections;
using UnityEngine;

public class shrink : MonoBehaviour
{
    public Animator Kitty;
    public int shrinkTime;


    private Coroutine growCoroutine;


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Kitty.SetBool("Shrink", true);
            // Stopping the pending grow here means leaving and coming back in keeps the player
            // shrunk.
            if (growCoroutine != null)
            {
                StopCoroutine(growCoroutine);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            // Only one grow timer can run, so each exit restarts the full delay.
            if (growCoroutine != null)
            {
                StopCoroutine(growCoroutine);

            }
            growCoroutine = StartCoroutine(Grow());
        }
    }

    private IEnumerator Grow()
    {

        yield return new WaitForSeconds(shrinkTime);
        Kitty.SetBool("Shrink", false);

        // Clearing this marks that no grow is pending any more.
        growCoroutine = null;
    }




}
