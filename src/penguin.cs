/*
 * Runs a short conversation while the player is inside this object's trigger: each press of Y or
 * keypad Enter shows the next dialog box and plays a clip, with i holding the next step (1 to 3)
 * and CurrentlyTalking blocking presses during the one-second pause. Leaving the trigger hides the
 * prompt and boxes but keeps i, so the talk resumes where it stopped and never restarts once
 * finished.
 */
using UnityEngine;
using System.Collections;


public class penguin : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;

    public AudioSource audioSource;
    public AudioClip leilaTalk1,
                     NPCTalk1;

    private int i = 1;
    private bool CurrentlyTalking;

    void Update()
    {
        // Fetched every frame, so the AudioSource on this object replaces any Inspector
        // assignment.
        audioSource = GetComponent<AudioSource>();
        if (playerInRange && i <= 3)
        {
            buttonPrompt.SetActive(true);

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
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

    void OnTriggerEnter(Collider other)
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
        // The coroutine runs up to its first yield within the frame of the press, so this check
        // passes; the later checks resume a second later, when the key is normally not down, so
        // one press advances one step.
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 1 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 2 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 3 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                i = i + 1;
                dialogBox2.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
