/*
 * Lets the player leave the boat at a dock. A Boat-tagged collider entering while gm.onBoat is 1
 * shows the prompt and docks. While docked, T or joystick button 4 starts leaveBoat. That
 * coroutine fades to black, moves the player and three boat objects onto their targets, swaps
 * cameraTwo for cameraOne, fades back and clears gm.onBoat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoatIslandCollider : MonoBehaviour
{
    public GameObject buttonPrompt;
    public GameObject fakeBoat;
    public GameObject fakeBoatforIsland;
    public GameObject realBoat;
    public GameObject teleportTargetFakeBoat;
    public GameObject teleportTargetIslandFakeBoat;
    public GameObject teleportTargetRealBoat;
    public GameObject teleportTargetPlayer;
    public GameObject Player;
    /// <summary>
    /// boatDocked is 1 while a Boat-tagged collider is inside and gm.onBoat was 1 when it
    /// entered.
    /// </summary>
    private int boatDocked;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public gamemanager gm;
    public Animator BlackFade;

    void Start()
    {
        // The scene's gamemanager replaces any inspector value, and OnTriggerEnter reads gm.onBoat
        // from it.
        gm = FindObjectOfType<gamemanager>();
    }
    // Update is called once per frame
    void Update()
    {
        if (boatDocked == 1)
        {
            if (Input.GetKeyDown(KeyCode.JoystickButton4) || Input.GetKeyDown(KeyCode.T)){
                StartCoroutine(leaveBoat());
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Boat") && gm.onBoat == 1){
            buttonPrompt.SetActive(true);
            boatDocked = 1;
        }    
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Boat"))
        {
            buttonPrompt.SetActive(false);
            // Exit undocks whatever onBoat holds, even if the entry was ignored.
            boatDocked = 0;
        }
    }

    IEnumerator leaveBoat()

    {
        BlackFade.SetBool("UIFadeFull", true);
        yield return new WaitForSeconds(1f);
        // The moves run only after the one-second wait, while UIFadeFull is still set.
        Player.transform.position = teleportTargetPlayer.transform.position;
        fakeBoat.transform.position = teleportTargetFakeBoat.transform.position;
        realBoat.transform.position = teleportTargetRealBoat.transform.position;
        fakeBoatforIsland.transform.position = teleportTargetIslandFakeBoat.transform.position;
        cameraTwo.SetActive(false);
        cameraOne.SetActive(true);
        yield return new WaitForSeconds(1f);
        BlackFade.SetBool("UIFadeFull", false);
        // Cleared last, so later Boat entries won't dock until onBoat is 1 again.
        gm.onBoat = 0;
    }
}
