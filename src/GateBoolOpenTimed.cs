/*
 * Opens a gate's animator when the player or a crate enters this trigger, briefly cutting from
 * cameraOne to cameraTwo so the opening is seen. A player opening is timed, and the gate closes
 * again after beforeAniTime plus waitTime seconds. A crate holds the gate open until it leaves the
 * trigger, and while usingCrate is set the player's closing step is skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GateBoolOpenTimed : MonoBehaviour
{
    public Animator GateAni;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public int beforeAniTime;
    public int waitTime;
    public AudioSource audioSource;
    public AudioClip timer;

    private bool usingCrate;
    private bool usingPlayer;
    /// <summary>
    /// Set to 1 while OpenPlayer runs, so a second player entry cannot start an overlapping timer.
    /// </summary>
    private int playerOpening;

    private void OnTriggerEnter(Collider collision)
    {
        //player arg
        if (collision.gameObject.CompareTag("Player") && usingCrate == false && playerOpening == 0)
        {
            StartCoroutine(OpenPlayer());
        }

        if (collision.gameObject.CompareTag("Crate"))
            {
            StartCoroutine(OpenCrate());
        }
    }

    private IEnumerator OpenPlayer()
    {
        playerOpening = 1;
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        GateAni.SetBool("IsOpen", true);
        yield return new WaitForSeconds(beforeAniTime);
        audioSource.PlayOneShot(timer, 1f);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);

        yield return new WaitForSeconds(waitTime);

        // With beforeAniTime 2 and waitTime 5, the gate stays open about 7 seconds after the
        // player enters, or longer if a crate is still in the trigger.
        if (usingCrate == false)
        {
            GateAni.SetBool("IsOpen", false);
        }

        playerOpening = 0;
    }

    private IEnumerator OpenCrate()
    {
        usingCrate = true;
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        GateAni.SetBool("IsOpen", true);
        yield return new WaitForSeconds(beforeAniTime);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);

    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.CompareTag("Crate"))
        {
            usingCrate = false;
            GateAni.SetBool("IsOpen", false);
        }
    }
}
