/*
 * When this object's trigger meets something tagged Lava, the screen fades to black with a sound,
 * the real boat is turned to (-90, 0, 0) and moved to teleportTarget behind the fade, and one
 * second later the fade lifts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class boatTippedUp : MonoBehaviour
{
    public GameObject realBoat;
    public GameObject teleportTarget;
    public Animator BlackFade;
    public AudioSource audioSource;
    public AudioClip Sound;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Lava"))
        {
            StartCoroutine("TeleportNow");

        }
    }

    IEnumerator TeleportNow()
    {
        BlackFade.SetBool("UIFadeFull", true);
        audioSource.PlayOneShot(Sound, 1f);
        yield return new WaitForSeconds(1);
        realBoat.transform.eulerAngles = new Vector3(-90, 0, 0);
        realBoat.transform.position = teleportTarget.transform.position;
        yield return new WaitForSeconds(1);
        BlackFade.SetBool("UIFadeFull", false);

        
    }

}
