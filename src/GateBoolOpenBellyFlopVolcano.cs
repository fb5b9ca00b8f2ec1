/*
 * Toggles a gate's IsOpen animator bool each time the player enters the trigger while
 * KittyAnimator's BellyFlop bool is true. currentlyAnimating is set before Open starts and is
 * cleared only when Open ends, so entries during the whole beforeAniTime plus afterAniTime cut are
 * ignored. Open cuts to cameraTwo, waits, plays sfx through the Sound Handler source if one is
 * set, flips IsOpen, waits again and restores cameraOne.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GateBoolOpenBellyFlopVolcano : MonoBehaviour
{
    public Animator objectAni;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public int beforeAniTime;
    public int afterAniTime;
    public AudioClip sfx;
    private bool currentlyAnimating;
    public Animator KittyAnimator;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && currentlyAnimating == false && KittyAnimator.GetBool("BellyFlop"))
        {
            currentlyAnimating = true;
            StartCoroutine(Open());
        }
    }

    private IEnumerator Open()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(beforeAniTime);
        if (sfx != null)
        {
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }
        if (objectAni.GetBool("IsOpen"))
        {
            objectAni.SetBool("IsOpen", false);
        }
        else if (!objectAni.GetBool("IsOpen"))
        {
            objectAni.SetBool("IsOpen", true);
        }
        yield return new WaitForSeconds(afterAniTime);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
        currentlyAnimating = false;
    }
}
