/*
 * Runs a seven-step NPC conversation on the Y key or joystick button 2 while the player is inside
 * the trigger. i counts the steps, and CurrentlyTalking blocks new presses during each step's
 * one-second wait. Update shows the prompt before the first press, hides it afterwards, and closes
 * every dialog box when the player leaves, without resetting i. At step 4 the give animation is
 * set on SparklyUIAnimation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tentCamel : MonoBehaviour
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
    public gamemanager gm;
    public Animator SparklyUIAnimation;


    /// <summary>
    /// Values 1 to 7 are steps and 8 means finished; Update starts no conversation past 7.
    /// </summary>
    int i = 1;
    bool CurrentlyTalking;

    private void Update()
    {
        // Fetched every frame, replacing any source set in the inspector with the one on this
        // object.
        audioSource = GetComponent<AudioSource>();
        if (playerInRange && (i == 1))
        {
            buttonPrompt.SetActive(true);
        }
        if (i == 2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }
        // The coroutine runs up to its first wait inside StartCoroutine, so CurrentlyTalking is
        // already true at the next frame's check.
        if (playerInRange && i <= 7 && !CurrentlyTalking)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
            {
                StartCoroutine("Conversation");
            }
        }
        // Leaving closes the boxes but keeps i, so re-entering resumes at the next step; after
        // step 1 the prompt is not shown again.
        if (!playerInRange)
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
    /// A step runs only if GetKeyDown is still true when its block is reached. After a one-second
    /// wait the press frame has passed, so each press advances a single step, e.g. i at 3 shows box
    /// 3, waits, sets i to 4, and the i == 4 block is skipped.
    /// </summary>
    IEnumerator Conversation()
    {
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 1)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 2)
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
        if (Input.GetKeyDown(KeyCode.Y)|| Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 3)
            {
                CurrentlyTalking = true;
                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 4)
            {
                CurrentlyTalking = true;
                // Raised before the wait here; the later blocks still fail because the press frame
                // has passed by then.
                i++;
                dialogBox3.SetActive(false);
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(NPCTalk2, 1f);
                // Nothing in this class sets "CamelGive" back to false.
                SparklyUIAnimation.SetBool("CamelGive", true);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 5)
            {
                CurrentlyTalking = true;
                dialogBox4.SetActive(false);
                dialogBox5.SetActive(true);
                audioSource.PlayOneShot(leilaTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 6)
            {
                CurrentlyTalking = true;
                dialogBox5.SetActive(false);
                dialogBox6.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 7)
            {
                // The last step has no wait: it closes the final box and sets i to 8 within the
                // press frame.
                CurrentlyTalking = true;
                dialogBox6.SetActive(false);
                i++;
                CurrentlyTalking = false;
            }
        }
    }
}
