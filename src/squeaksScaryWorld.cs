/*
 * Runs a one-time six-step NPC dialogue. While the player is in the trigger, each Y or joystick
 * button 0 press starts a coroutine that shows the next dialog box, plays its voice clip and
 * advances stage counter i. CurrentlyTalking blocks new steps during each one-second wait. Leaving
 * range hides all boxes but keeps i, and after the final step further presses do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class squeaksScaryWorld : MonoBehaviour
{
    public bool playerInRange;

    public GameObject buttonPrompt, dialogBox1, dialogBox2, dialogBox3, dialogBox4, dialogBox5;

    public AudioSource audioSource;

    public AudioClip leilaTalk1, leilaTalk2, NPCTalk1, NPCTalk2, NPCTalk3;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector value with the AudioSource on this object, so one must be
        // attached here.
        audioSource = GetComponent<AudioSource>();
    }

    bool CurrentlyTalking = false;

    /// <summary>
    /// Dialogue stage from 1 to 7, where 7 means finished because no block in Conversation matches
    /// it; it is never reset.
    /// </summary>
    int i = 1;

    void Update()
    {
        // The prompt is shown only before the first step and hidden in every other case, including
        // out of range.
        if (playerInRange && i == 1)
        {
            buttonPrompt.SetActive(true);
        }
        else
        {
            buttonPrompt.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0) && playerInRange)
        {
            // A coroutine starts on any press, even mid-step. Each block in Conversation re-checks
            // CurrentlyTalking and playerInRange, so a coroutine started while either fails ends
            // without effect.
            StartCoroutine("Conversation");
        }

        // Out of range, all dialog boxes close, and on return the next press opens the box after
        // the one that was showing.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
            dialogBox5.SetActive(false);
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

        // The coroutine runs to its first wait inside the StartCoroutine call, while GetKeyDown is
        // still true, so the block matching i can run. Blocks after a wait re-read the key in a
        // later frame, so normally one press advances one stage.
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 1)
            {
                if (CurrentlyTalking == false)
                {
                    if (playerInRange)
                    {
                        CurrentlyTalking = true;
                        dialogBox1.SetActive(true);
                        audioSource.PlayOneShot(NPCTalk1, 1f);
                        yield return new WaitForSeconds(1f);
                        // i advances only after the wait, so the dialogue stays on this stage for
                        // a full second with input locked.
                        i++;
                        CurrentlyTalking = false;
                    }
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 2)
            {
                if (CurrentlyTalking == false)
                {
                    if (playerInRange)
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
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 3)
            {
                if (CurrentlyTalking == false)
                {
                    if (playerInRange)
                    {
                        CurrentlyTalking = true;
                        dialogBox2.SetActive(false);
                        dialogBox3.SetActive(true);
                        audioSource.PlayOneShot(NPCTalk2, 1f);
                        yield return new WaitForSeconds(1f);
                        i++;
                        CurrentlyTalking = false;
                    }
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 4)
            {
                if (CurrentlyTalking == false)
                {
                    if (playerInRange)
                    {
                        CurrentlyTalking = true;
                        dialogBox3.SetActive(false);
                        dialogBox4.SetActive(true);
                        audioSource.PlayOneShot(leilaTalk2, 1f);
                        yield return new WaitForSeconds(1f);
                        i++;
                        CurrentlyTalking = false;
                    }
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 5)
            {
                if (CurrentlyTalking == false)
                {
                    if (playerInRange)
                    {
                        CurrentlyTalking = true;
                        dialogBox4.SetActive(false);
                        dialogBox5.SetActive(true);
                        audioSource.PlayOneShot(NPCTalk3, 1f);
                        yield return new WaitForSeconds(1f);
                        i++;
                        CurrentlyTalking = false;
                    }
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 6)
            {
                if (CurrentlyTalking == false)
                {
                    if (playerInRange)
                    {
                        CurrentlyTalking = true;
                        // The last step has no wait: it closes box 5 and the prompt and leaves i
                        // at 7 in one frame.
                        i++;
                        dialogBox5.SetActive(false);
                        buttonPrompt.SetActive(false);
                        CurrentlyTalking = false;
                    }
                }
            }
        }

    }

}  
