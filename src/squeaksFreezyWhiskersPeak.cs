/*
 * Steps through a five-step conversation while the player is inside this object's trigger: each
 * press of Y or keypad Enter runs the step numbered by i, steps 1 to 4 replace the previous dialog
 * box with the next and play NPCTalk1, leilaTalk1, NPCTalk2 and NPCTalk3 in turn, and step 5 hides
 * the fourth box and the prompt. CurrentlyTalking keeps a second press from acting during the
 * one-second pause, and i is never reset, so the conversation plays once.
 */
using UnityEngine;
using System.Collections;

public class squeaksFreezyWhiskersPeak : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;

    public AudioSource audioSource;
    public AudioClip leilaTalk1,
                     NPCTalk1, 
                     NPCTalk2, 
                     NPCTalk3;

    private int i = 1;
    private bool CurrentlyTalking;

    void Update()
    {
        audioSource = GetComponent<AudioSource>();
        // i runs 1 to 5 during the talk; after step 5 it is 6, so this branch is skipped and the
        // prompt is no longer shown.
        if (playerInRange && i <= 5)
        {
            buttonPrompt.SetActive(true);

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                StartCoroutine("Conversation");
            }
        }
        // Out of range, every box and the prompt are hidden on each frame while i stays as it was.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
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
        // Pressing with i at 3, for example, skips the first two branches and runs only the third,
        // which hides box 2, shows box 3, plays NPCTalk2 and moves i to 4 after one second.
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
                CurrentlyTalking = true;
                dialogBox3.SetActive(false);
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            // The closing step has no wait, so it completes within the frame of the press.
            if (i == 5 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox4.SetActive(false);
                buttonPrompt.SetActive(false);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
    }
}
