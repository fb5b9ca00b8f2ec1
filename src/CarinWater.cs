/*
 * When a Player-tagged collider enters, the screen fades fully to black with a sound. One second
 * later the car moves to teleportTarget and is set upright at 180 degrees of yaw, and the fade
 * lifts after another second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarinWater : MonoBehaviour
{
    public GameObject Car;
    public Transform teleportTarget;
    private Animator BlackFade;
    public AudioSource audioSource;
    public AudioClip Sound;

    void Start()
    {
        // Start throws if no object carries the BlackFade tag, because the find result is used
        // without a null check.
        BlackFade = GameObject.FindGameObjectWithTag("BlackFade").GetComponent<Animator>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine("TeleportNow");
        }
    }

    private IEnumerator TeleportNow()
    {
        BlackFade.SetBool("UIFadeFull", true);
        audioSource.PlayOneShot(Sound, 1.0f);
        yield return new WaitForSeconds(1f);
        Car.transform.position = teleportTarget.position;
        Car.transform.eulerAngles = new Vector3(0f, 180f, 0f); ;
        yield return new WaitForSeconds(1f);
        BlackFade.SetBool("UIFadeFull", false);
    }
}
