/*
 * Runs a five-step talk in which every line plays an NPC clip. Entering the trigger with the
 * Player-tagged collider sets playerInRange. Update shows the prompt and starts Conversation on
 * each Y or joystick button 3 press while i is at most 5. Conversation shows the box and clip for
 * stage i; steps 1 to 4 each swap one box for the next and wait one second before advancing. Step
 * 5 hides the last box and the prompt and sets i to 6, ending the talk for good.
 */
using System.Collections;
using UnityEngine;

public class eskimo : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;
    public AudioSource audioSource;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    public AudioClip NPCTalk3;
    public AudioClip NPCTalk4;
    int i = 1;

    bool CurrentlyTalking;

    void Update()
    {
        // Fetched each frame from this GameObject, overriding any Inspector assignment.
        audioSource = GetComponent<AudioSource>();
        if (playerInRange && i <= 5)
        {
            buttonPrompt.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        // On exit all four boxes are hidden but i stays, so coming back shows only the prompt and
        // the next press plays the next stage.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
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
        // Each block repeats the key check, so one coroutine runs only the block matching i at the
        // time of the press; blocks reached after a wait see a later frame with no press.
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
                audioSource.PlayOneShot(NPCTalk2, 1f);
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
                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            // Example: a press at i == 4 swaps box 3 for box 4, plays NPCTalk4, and i becomes 5
            // after one second.
            if (i == 4 && CurrentlyTalking == false)
            {
                CurrentlyTalking = true;
                dialogBox3.SetActive(false);
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(NPCTalk4, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (i == 5 && CurrentlyTalking == false)
            {
                CurrentlyTalking = true;
                i++;
                dialogBox4.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
