/*
 * When a collider tagged CarFloor enters this trigger, the screen fades fully to black and the
 * sound plays. One second later the car is righted and moved to the teleport target, and after one
 * more second the fade lifts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarTippedOver : MonoBehaviour
{
    public GameObject Car;
    public GameObject teleportTarget;
    public Animator BlackFade;
    public AudioSource audioSource;
    public AudioClip Sound;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("CarFloor"))
        {
            StartCoroutine("TeleportNow");
        }
    }
    private IEnumerator TeleportNow()
    {
        BlackFade.SetBool("UIFadeFull", true);
        audioSource.PlayOneShot(Sound, 1.0f);
        yield return new WaitForSeconds(1f);
        // Pitch and roll are zeroed so a tipped car lands upright, facing 180 degrees of yaw; the
        // target's own rotation is not copied.
        Car.transform.eulerAngles = new Vector3(0f, 180f, 0f); ;
        Car.transform.position = teleportTarget.transform.position;
        yield return new WaitForSeconds(1f);
        BlackFade.SetBool("UIFadeFull", false);
    }
}
