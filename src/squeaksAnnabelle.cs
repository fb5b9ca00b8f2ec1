/*
 * Runs a four-step conversation while the player is inside this object's trigger, one step per
 * press of Y or keypad Enter: steps 1 to 3 swap in the next of three dialog boxes and play
 * NPCTalk1, leilaTalk1 and NPCTalk2 in turn, and step 4 hides the last box and the prompt. The
 * counter i and the CurrentlyTalking flag are shared between Update and the coroutine and are
 * never reset.
 */
using UnityEngine;
using System.Collections;


public class squeaksAnnabelle : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;

    public AudioSource audioSource;
    public AudioClip leilaTalk1, 
                     NPCTalk1,
                     NPCTalk2;

    private int i = 1;
    private bool CurrentlyTalking;

    void Update()
    {
        // The AudioSource is looked up on this object each frame, so one must be attached here.
        audioSource = GetComponent<AudioSource>();
        if (playerInRange && i <= 4)
        {
            buttonPrompt.SetActive(true);

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // A press while a step is still waiting starts a coroutine that does nothing,
                // since CurrentlyTalking is set and i has not yet moved on.
                StartCoroutine("Conversation");
            }
        }
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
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
        // Only this first check can see the starting press; after a one-second yield the next
        // checks run in a later frame.
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 1 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1);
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
                audioSource.PlayOneShot(leilaTalk1, 1);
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
                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(NPCTalk2, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 4 && !CurrentlyTalking)
            {
                // This step has no yield, so i becomes 5 and the flag is cleared in the same
                // frame, and Update then neither shows the prompt nor starts the coroutine.
                CurrentlyTalking = true;
                i = i + 1;
                dialogBox3.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
