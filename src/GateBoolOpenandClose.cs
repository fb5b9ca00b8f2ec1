/*
 * Toggles a gate's IsOpen animator bool on each Player-tagged entry and wraps the toggle in a
 * camera cut. currentlyAnimating is set before Open starts and is cleared at its end, so entries
 * are dropped until cameraOne is back. Open shows cameraTwo and waits beforeAniTime seconds, plays
 * sfx on the Sound Handler source when one is set, flips IsOpen, then waits afterAniTime seconds
 * before restoring cameraOne.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GateBoolOpenandClose : MonoBehaviour
{
    public Animator objectAni;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public int beforeAniTime;
    public int afterAniTime;
    public AudioClip sfx;

    private bool currentlyAnimating;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && currentlyAnimating == false)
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
