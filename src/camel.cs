/*
 * Plays a three-step exchange in a trigger zone. Trigger callbacks track whether the player is
 * inside. Update shows the prompt and starts Conversation on each Y or joystick button 3 press
 * while i is at most 3, and Conversation uses i to pick the step. Here the first step plays
 * NPCTalk1 and the second leilaTalk1. Hiding everything on exit does not reset i.
 */
using System.Collections;
using UnityEngine;

public class camel : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip NPCTalk1;
    int i = 1;

    bool CurrentlyTalking;

    void Update()
    {
        audioSource = GetComponent<AudioSource>();
        // Once the final step sets i to 4, this stays false, so the prompt and conversation are
        // gone for good.
        if (playerInRange && i <= 3)
        {
            buttonPrompt.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }

    IEnumerator Conversation()
    {
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (i == 1 && CurrentlyTalking == false)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (i == 2 && CurrentlyTalking == false)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        // Trace of one press at i == 2: the i == 1 block is skipped, the second box shows, and
        // after one second i becomes 3; this third check then runs in a later frame, where the old
        // press no longer counts.
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (i == 3 && CurrentlyTalking == false)
            {
                CurrentlyTalking = true;
                i++;
                dialogBox2.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
