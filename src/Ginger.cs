/*
 * Runs a two-part NPC conversation driven by the Y key or joystick button 2, with i as the step
 * counter shared by Update and two coroutines. Steps 1 to 6 play the first talk through
 * Conversation. From step 7, once the manager's cat count reaches 3, ConversationDone plays a
 * second talk and sets the give animation. Trigger events keep playerInRange current, and Update
 * shows or hides prompts and dialog boxes from i and range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ginger : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;
    public GameObject dialogBox5;
    public GameObject dialogBoxDone1;
    public GameObject dialogBoxDone2;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip leilaTalk3;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    public AudioClip NPCTalk3;
    public gamemanager gm;
    public Animator GingerGive;


    /// <summary>
    /// Steps 1 to 6 are the first talk, 7 waits for three cats, 8 and 9 are the closing talk and 10
    /// is finished; each accepted press moves it on by one.
    /// </summary>
    int i = 1;
    /// <summary>
    /// True during a step's one-second wait, so Update won't start another coroutine on a press in
    /// that time.
    /// </summary>
    bool CurrentlyTalking;
    void Start()
    {
        gm = gamemanager.Instance;
    }

    void Update()
    {
        // At i == 7 Conversation still starts on a press but matches no step, so the real work
        // falls to the ConversationDone check below.
        if (playerInRange && i <= 7 && !CurrentlyTalking)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
            {
                StartCoroutine("Conversation");
            }
        }
        // The i == 7 branch sits outside the range check, but the !playerInRange block below hides
        // the prompt again in the same frame.
        if (playerInRange && (i == 1) || (i == 7 && gm.currentCat == 3))
        {
            buttonPrompt.SetActive(true);
        }
        // Hides both prompts once the opening press of each talk has been taken, which moves i to
        // 2 or 8.
        if (i == 2 || i == 8)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        if (playerInRange && i == 7 && gm.currentCat >= 3)
        {
            buttonPrompt.SetActive(true);
        }

        // Leaving closes the first talk's boxes but keeps i, so returning resumes at the same
        // step; the two Done boxes are not hidden here.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
            dialogBox5.SetActive(false);
         }
        // With i at 7, one press starts both coroutines in the same frame: Conversation does
        // nothing at 7 and never sets CurrentlyTalking, so this check still passes.
        if (playerInRange && i >= 7 && i <= 10 && gm.currentCat >= 3 && !CurrentlyTalking)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
            {
                StartCoroutine("ConversationDone");
            }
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
    /// Each block re-reads GetKeyDown, which is true only in the frame of the press. After a step's
    /// one-second wait that frame has passed, so later blocks normally fail and each press runs a
    /// single step, e.g. i at 3 shows box 3, waits, sets i to 4, and the i == 4 block is skipped.
    /// </summary>
    IEnumerator Conversation()
    {
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 1)
            {
                CurrentlyTalking = true;
                // Raised before the wait here, unlike later steps; CurrentlyTalking already blocks
                // new starts during it.
                i++;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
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
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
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
                dialogBox3.SetActive(false);
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(NPCTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i++;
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
                // The wait keeps Update from starting ConversationDone on this same press when
                // three cats are already collected.
                CurrentlyTalking = true;
                dialogBox5.SetActive(false);
                i++;
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }
    }
    /// <summary>
    /// Same one-step-per-press pattern as Conversation, covering steps 7 to 9.
    /// </summary>
    IEnumerator ConversationDone()
    {
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 7)
            {
                CurrentlyTalking = true;
                dialogBoxDone1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 8)
            {
                CurrentlyTalking = true;
                i++;
                dialogBoxDone1.SetActive(false);
                dialogBoxDone2.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1f);
                // Sets the "GingerGive" parameter on the give animator; nothing in this class sets
                // it back to false.
                GingerGive.SetBool("GingerGive", true);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton2))
        {
            if (i == 9)
            {
                CurrentlyTalking = true;
                // This last step has no wait, so CurrentlyTalking is true only within this frame;
                // i ends at 10, where neither coroutine has a step left.
                i++;
                dialogBoxDone2.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
