/*
 * Reverses the tent entry when a Player-tagged collider enters. Under a partial fade, after one
 * second the player moves to teleportTarget, tent music and the car are switched off, and
 * cameraOne and world music come back on. The fade lifts one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaveTent : MonoBehaviour
{
    public GameObject Car;
    public GameObject cameraOne;
    public Transform teleportTarget;
    private Animator BlackFade;
    private GameObject Player;
    public GameObject WorldMusic;
    public GameObject TentMusic;

    void Start()
    {
        Player = GameObject.Find("Kitty Controller");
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
        BlackFade.SetBool("UIFadePart", true);
        yield return new WaitForSeconds(1f);
        // Player is the object found by name in Start, not the collider that entered, so any
        // Player-tagged collider moves that same object.
        Player.transform.position = teleportTarget.position;
        TentMusic.SetActive(false);
        cameraOne.SetActive(true);
        Car.SetActive(false);
        WorldMusic.SetActive(true);
        yield return new WaitForSeconds(1f);
        BlackFade.SetBool("UIFadePart", false);
    }
}
