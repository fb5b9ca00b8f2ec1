/*
 * Runs a five-step conversation while the player is inside this object's trigger, turning each
 * press of Y or keypad Enter into the step numbered by i. Steps 1 to 4 swap in the next of the
 * four Yes dialog boxes and play NPCTalk1, leilaTalk1, NPCTalk2 and leilaTalk2 in turn, each
 * followed by a one-second pause guarded by CurrentlyTalking, and step 5 hides the last box and
 * the prompt.
 */
using UnityEngine;
using System.Collections;

public class treeShrew : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBoxYes1;
    public GameObject dialogBoxYes2;
    public GameObject dialogBoxYes3;
    public GameObject dialogBoxYes4;

    public AudioSource audioSource;
    public AudioClip leilaTalk1,
                     leilaTalk2,
                     NPCTalk1,
                     NPCTalk2;

    /// <summary>
    /// Next step to run, 1 to 5; after the closing step it is 6 and stays there, since nothing
    /// resets it.
    /// </summary>
    private int i = 1;
    private bool CurrentlyTalking;

    void Update()
    {
        // Looked up on every frame from this object, overriding any Inspector value.
        audioSource = GetComponent<AudioSource>();
        if (playerInRange && i <= 5)
        {
            buttonPrompt.SetActive(true);

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // Started by the string name, which has to match the ConversationYes method below.
                StartCoroutine("ConversationYes");
            }
        }
        // Leaving hides the prompt and all four boxes each frame; coroutines already waiting still
        // finish and advance i.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBoxYes1.SetActive(false);
            dialogBoxYes2.SetActive(false);
            dialogBoxYes3.SetActive(false);
            dialogBoxYes4.SetActive(false);
           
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

    IEnumerator ConversationYes()
    {
        // Runs in the frame of the press, so this first check sees it; a press made during a
        // step's pause fails every branch because CurrentlyTalking is set and i still names the
        // running step.
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 1 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBoxYes1.SetActive(true);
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
                dialogBoxYes1.SetActive(false);
                dialogBoxYes2.SetActive(true);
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
                dialogBoxYes2.SetActive(false);
                dialogBoxYes3.SetActive(true);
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
                CurrentlyTalking = true;
                dialogBoxYes3.SetActive(false);
                dialogBoxYes4.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 5 && !CurrentlyTalking)
            {
                // No wait here, so the flag set just before is cleared in the same frame and i
                // moves past the Update limit at once.
                CurrentlyTalking = true;
                i = i + 1;
                dialogBoxYes4.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
