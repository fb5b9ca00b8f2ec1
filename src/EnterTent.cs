/*
 * Moves the player from the open world into the tent when a Player-tagged collider enters. A
 * partial fade starts, and one second later the player is placed at the box target, world music
 * stops, the entry sound plays and cameraOne is switched off. In the same step the car is enabled,
 * turned to 180 degrees of yaw and placed at its own target. Tent music starts and the fade lifts
 * only after five more seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnterTent : MonoBehaviour
{
    public GameObject Car;
    public GameObject cameraOne;
    public Transform teleportTargetinBox;
    public Transform teleportTargetforCar;
    private Animator BlackFade;
    private GameObject Player;
    public AudioSource audioSource;
    public AudioClip Sound;
    public GameObject WorldMusic;
    public GameObject TentMusic;

    void Start()
    {
        // The player is found by exact object name, and the lookup returns null when nothing has
        // that name.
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
        Player.transform.position = teleportTargetinBox.position;
        WorldMusic.SetActive(false);
        audioSource.PlayOneShot(Sound, 1.0f);
        cameraOne.SetActive(false);
        Car.SetActive(true);
        Car.transform.eulerAngles = new Vector3(0f, 180f, 0f); ;
        Car.transform.position = teleportTargetforCar.transform.position;
        yield return new WaitForSeconds(5f);
        TentMusic.SetActive(true);
        BlackFade.SetBool("UIFadePart", false);
    }
}
