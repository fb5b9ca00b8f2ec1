/*
 * Runs a six-line spoken exchange with an NPC: while the player is inside the trigger, each press
 * of joystick button 3 or keypad Enter shows the next dialog box and plays its clip. Update starts
 * the Conversation coroutine on a press, and the coroutine runs only the block whose step matches
 * i. Leaving the trigger hides the prompts and every box but keeps i, so the talk resumes at the
 * same step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Squeaks : MonoBehaviour
{
    public bool playerInRange;

    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;

    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;
    public GameObject dialogBox5;
    public GameObject dialogBox6;

    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip leilaTalk3;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    public AudioClip NPCTalk3;

    /// <summary>
    /// Step counter: 1 before the talk, k from 2 to 7 while box k-1 is showing, and 8 once the last
    /// box is closed, which Update's i &lt;= 7 check then turns away.
    /// </summary>
    int i = 1;
    /// <summary>
    /// Held true through a step's one-second wait, so a press during it cannot start a second
    /// coroutine.
    /// </summary>
    bool CurrentlyTalking;


    void Update()
    {
        // Each frame this takes the AudioSource on this same object, replacing any source assigned
        // in the inspector.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange == true && i == 1)
        {
            buttonPrompt.SetActive(true);
        }

        if (i == 2)
        {
            // The prompt is only shown at step 1, so clearing it at step 2 keeps it hidden for the
            // rest of the talk.
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        if (playerInRange == true && i <= 7 && CurrentlyTalking == false)
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // StartCoroutine runs the coroutine up to its first yield within this frame, so
                // its own GetKeyDown checks still see this press.
                StartCoroutine("Conversation");
            }
        }


        if (playerInRange == false)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
            dialogBox5.SetActive(false);
            dialogBox6.SetActive(false);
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


    /// <summary>
    /// One press advances one step: every block re-checks the key, and after a yield the press lies
    /// in an earlier frame, so no later block passes. Example: at i 3, box2 is swapped for box3,
    /// leilaTalk2 plays, and after one second i is 4 and presses count again.
    /// </summary>
    IEnumerator Conversation()
    {

        ///////////////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 1)
            {
                CurrentlyTalking = true;
                // Here i moves on before the wait; the step-2 block still does not run, since the
                // key check fails after the yield.
                i += 1;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }

        }

        /////////////////////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 2)
            {

                CurrentlyTalking = true;
                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }
        //////////////////////////////////////////////////////

        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 3)
            {
                CurrentlyTalking = true;
                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }


        //////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 4)
            {
                CurrentlyTalking = true;
                dialogBox3.SetActive(false);
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(NPCTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }

        //////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 5)
            {
                CurrentlyTalking = true;
                dialogBox4.SetActive(false);
                dialogBox5.SetActive(true);
                audioSource.PlayOneShot(leilaTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }





        ///////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 6)
            {
                CurrentlyTalking = true;
                dialogBox5.SetActive(false);
                dialogBox6.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }
        ///////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 7)
            {
                // The closing step has no wait: it hides the last box and sets i to 8.
                CurrentlyTalking = true;
                dialogBox6.SetActive(false);
                i += 1;
                CurrentlyTalking = false;
            }

        }
    }
}
