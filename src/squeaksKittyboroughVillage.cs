/*
 * Runs an eleven-step conversation while the player is inside this object's trigger: each press of
 * Y or keypad Enter runs the step numbered by i, steps 1 to 10 replace the previous dialog box
 * with the next and play a clip, and step 11 hides the tenth box and the prompt. The button prompt
 * is shown only before the first step and is hidden once i reaches 2, so later steps continue
 * without it. The audio source is not looked up here and must be assigned in the Inspector.
 */
using UnityEngine;
using System.Collections;

public class squeaksKittyboroughVillage : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;
    public GameObject dialogBox5;
    public GameObject dialogBox6;
    public GameObject dialogBox7;
    public GameObject dialogBox8;
    public GameObject dialogBox9;
    public GameObject dialogBox10;

    public AudioSource audioSource;
    public AudioClip leilaTalk1,
                     leilaTalk2,
                     leilaTalk3,
                     leilaTalk4,
                     NPCTalk1,
                     NPCTalk2,
                     NPCTalk3,
                     NPCTalk4;

    /// <summary>
    /// Next step to run, 1 to 11; 12 means the conversation has finished, and nothing resets it.
    /// </summary>
    private int i = 1;
    /// <summary>
    /// Set while a step waits its one second, so presses during that pause start coroutines that
    /// match no branch.
    /// </summary>
    private bool CurrentlyTalking;

    void Update()
    {
        // The limit 11 is the last step; after it runs i is 12 and presses no longer start the
        // coroutine.
        if (playerInRange && i <= 11)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                StartCoroutine("Conversation");
            }
        }
        // The prompt shows only before the first press; while step 1 waits, i is still 1, so it
        // stays visible for that second.
        if (playerInRange && i == 1)
        {
            buttonPrompt.SetActive(true);
        }
        // Once step 1 has moved i to 2 the prompt is hidden every frame until i moves on, and
        // nothing shows it again.
        if (i == 2)
        {
            buttonPrompt.SetActive(false);
        }
        // Leaving the trigger hides all ten boxes and the prompt but keeps i, so a later press
        // resumes at the next step with its box.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
            dialogBox5.SetActive(false);
            dialogBox6.SetActive(false);
            dialogBox7.SetActive(false);
            dialogBox8.SetActive(false);
            dialogBox9.SetActive(false);
            dialogBox10.SetActive(false);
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

    /// <summary>
    /// Each block checks the key again and runs only if i matches its step; the first matching
    /// block runs in the frame of the press and later blocks resume after a one-second yield, when
    /// the key is normally up, so one press advances one step. For example, with i at 5 blocks 1 to
    /// 4 are skipped, box 4 is replaced by box 5, NPCTalk3 plays and i becomes 6 a second later.
    /// </summary>
    IEnumerator Conversation()
    {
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
                CurrentlyTalking = true;
                dialogBox4.SetActive(false);
                dialogBox5.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 6 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox5.SetActive(false);
                dialogBox6.SetActive(true);
                audioSource.PlayOneShot(leilaTalk3, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 7 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox6.SetActive(false);
                dialogBox7.SetActive(true);
                audioSource.PlayOneShot(NPCTalk4, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 8 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox7.SetActive(false);
                dialogBox8.SetActive(true);
                // Steps 8, 9 and 10 reuse NPCTalk2, NPCTalk3 and leilaTalk2, so clips do not map
                // one to one onto boxes.
                audioSource.PlayOneShot(NPCTalk2, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 9 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox8.SetActive(false);
                dialogBox9.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 10 && !CurrentlyTalking)
            {
                CurrentlyTalking = true;
                dialogBox9.SetActive(false);
                dialogBox10.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {

            if (i == 11 && !CurrentlyTalking)
            {
                // The closing step has no yield, so i becomes 12 and the box and prompt are hidden
                // in the frame of the press.
                CurrentlyTalking = true;
                i = i + 1;
                dialogBox10.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
