/*
 * Drives a three-step exchange with the player while the player is inside this object's trigger.
 * OnTriggerEnter and OnTriggerExit toggle playerInRange. Update shows the prompt and starts
 * Conversation on a Y or joystick button 3 press, and Conversation advances the stage counter i.
 * Each coroutine runs at most one step, since after its one-second wait the press it checks for
 * has passed.
 */
using System.Collections;
using UnityEngine;

public class blobMan : MonoBehaviour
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
        if (playerInRange && i <= 3)
        {
            buttonPrompt.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                // Starting the coroutine by name runs it at once up to its first yield, in this
                // same frame, so its GetKeyDown checks still see the press.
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
                audioSource.PlayOneShot(leilaTalk1, 1f);
                // The stage advances only after this wait; a press meanwhile starts a coroutine
                // that finds CurrentlyTalking true and i unchanged, so it does nothing.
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
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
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
