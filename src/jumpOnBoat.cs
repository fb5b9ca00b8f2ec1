/*
 * Moves the player and two boat objects onto the boat under a black fade: fade out, wait one
 * second, teleport all three to their targets and switch to the second camera, wait another
 * second, call the manager's OnBoat, then fade back in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class jumpOnBoat : MonoBehaviour
{
    public bool onBoat;
    public GameObject fakeBoat;
    public GameObject realBoat;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public Animator BlackFade;
    public Transform teleportTargetPlayer; 
    public Transform teleportTargetFakeBoat;   
    public Transform teleportTargetRealBoat; 
    public GameObject Player;
    public GameObject walls;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(enterBoat());
        }
    }
    IEnumerator enterBoat()
    {
        BlackFade.SetBool("UIFadeFull", true);
        // The moves happen one second into the fade, so the jump and camera switch take place
        // while the screen is dark.
        yield return new WaitForSeconds(1f);
        Player.transform.position = teleportTargetPlayer.position; 
        fakeBoat.transform.position = teleportTargetFakeBoat.position;
        realBoat.transform.position = teleportTargetRealBoat.position;
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(1f);
        FindObjectOfType<gamemanager>().OnBoat();
        BlackFade.SetBool("UIFadeFull", false);
    }
}
