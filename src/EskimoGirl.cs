/*
 * Runs a three-part NPC dialogue driven by one stage counter, i. Inside the trigger, each press of
 * Y or joystick button 0 lets Update pick a coroutine from i, the gamemanager coin count and
 * whether WooltoCollect still exists. Each coroutine then advances one dialogue box per press and
 * plays a voice clip. CurrentlyTalking locks input during each step's wait. The middle part plays
 * a camera cut that hides the glass cabinet, and the last part unlocks once the wool object is
 * gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EskimoGirl : MonoBehaviour
{
    public bool playerInRange;

    public GameObject buttonPrompt, buttonPromptKeyboard, dialogBox1, dialogBox2, dialogBox3, dialogBox4, dialogBox5, dialogBoxDone1, dialogBoxDone2, dialogBoxDone3,
        dialogBoxDoneCollected1, dialogBoxDoneCollected2;

    public AudioSource audioSource;

    public AudioClip leilaTalk1, leilaTalk2, leilaTalk3, leilaTalk4, NPCTalk1, NPCTalk2, NPCTalk3, NPCTalk4, Shatter;

    public gamemanager gm;

    public GameObject Camera1, Camera2, GlassCabinet;

    // Start is called before the first frame update
    void Start()
    {
        gm = gamemanager.Instance;
    }

    /// <summary>
    /// Lock held from the start of a step until its wait ends. Update starts no coroutine while it
    /// is true, so presses during a step are ignored.
    /// </summary>
    bool CurrentlyTalking = false;

    /// <summary>
    /// Read through Unity's object truthiness: !WooltoCollect is true once the referenced object is
    /// destroyed or if it was never assigned, while deactivating it is not enough.
    /// </summary>
    public GameObject WooltoCollect;

    /// <summary>
    /// Dialogue stage: 1 to 6 is the first talk, 7 to 10 the talk after 4 coins, 11 to 13 the talk
    /// after the wool, and at 14 no block matches. It is never reset.
    /// </summary>
    int i = 1;

    void Update()
    {
        // The out-of-range block below runs later in the same frame, so out of range the prompt
        // ends hidden even when i is 7 or 11.
        if ((playerInRange && i == 1) || (i == 7 && gm.currentCoin >= 4) || (i == 11 && !WooltoCollect))
        {
            buttonPrompt.SetActive(true);
        }

        // The prompt stays active once set, so it is hidden here. At 2 this happens right after
        // the first press, at 9 once the second step of the coin talk ends, and at 12 right after
        // the first press of the wool talk.
        if (i == 2 || i == 9 || i == 12)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        // StartCoroutine runs up to the first wait at once. Step 6 waits after reaching 7, so with
        // 4 coins ConversationDone still needs a press of its own.
        if (playerInRange && i <= 6 && CurrentlyTalking == false)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                // Later blocks re-read GetKeyDown only after their wait, in a later frame, so
                // normally each press advances one stage.
                StartCoroutine("Conversation");

            }
        }

        // Leaving range hides every box but keeps i, so on return the next press opens the
        // following box rather than the one that was showing.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
            dialogBox5.SetActive(false);
            dialogBoxDone1.SetActive(false);
            dialogBoxDone2.SetActive(false);
            dialogBoxDone3.SetActive(false);
            dialogBoxDoneCollected1.SetActive(false);
            dialogBoxDoneCollected2.SetActive(false);
        }

        // Likewise, step 10 waits after reaching 11, so with the wool gone
        // ConversationDoneCollected still needs a press of its own.
        if (playerInRange && i >= 7 && i <= 10 && gm.currentCoin >= 4 && CurrentlyTalking == false)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                StartCoroutine("ConversationDone");

            }
        }

        // After stage 13 this still starts the coroutine on each press, but no block matches i =
        // 14, so nothing happens.
        if (playerInRange && i >= 11 && CurrentlyTalking == false && !WooltoCollect)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                StartCoroutine("ConversationDoneCollected");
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

    IEnumerator Conversation()
    {

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 1)
            {
                CurrentlyTalking = true;
                // Unlike steps 2 to 5, i moves before the wait, so the next frame's Update hides
                // the prompt through its stage-2 check.
                i++;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 2)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                // Incrementing after the wait keeps i on this stage while the box is shown.
                i++;
                CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 3)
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

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 4)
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

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 5)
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

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 6)
            {
                CurrentlyTalking = true;
                // Closes box 5. The next stage stays locked until gm.currentCoin is at least 4.
                dialogBox5.SetActive(false);
                i++;
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }
    }

    IEnumerator ConversationDone()
    {

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 7)
            {
                CurrentlyTalking = true;
                dialogBoxDone1.SetActive(true);
                audioSource.PlayOneShot(NPCTalk4, 1f);
                yield return new WaitForSeconds(1f);
                // The coin check lives only in Update and is made on every press from 7 to 10, so
                // dropping below 4 coins mid-talk stalls it until coins return.
                i++;
                CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 8)
            {
                CurrentlyTalking = true;
                dialogBoxDone1.SetActive(false);
                dialogBoxDone2.SetActive(true);
                audioSource.PlayOneShot(leilaTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 9)
            {
                CurrentlyTalking = true;
                // i moves to 10 before the cut scene, so the prompt hidden at 9 stays hidden.
                // CurrentlyTalking stays true for all three seconds of waits.
                i++;
                dialogBoxDone2.SetActive(false);
                dialogBoxDone3.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                // Shows Camera2 for two seconds: after one second the shatter plays and
                // GlassCabinet is deactivated, then one more second passes before Camera1 returns.
                Camera1.SetActive(false);
                Camera2.SetActive(true);
                yield return new WaitForSeconds(1f);
                audioSource.PlayOneShot(Shatter, 1f);
                GlassCabinet.SetActive(false);
                yield return new WaitForSeconds(1f);
                Camera1.SetActive(true);
                Camera2.SetActive(false);
                CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 10)
            {
                CurrentlyTalking = true;
                // Reaching 11 closes the coin talk; Update only enters stage 11 once WooltoCollect
                // is gone.
                i++;
                dialogBoxDone3.SetActive(false);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }
    }

    IEnumerator ConversationDoneCollected()
    {

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 11)
            {
                CurrentlyTalking = true;
                i++;
                dialogBoxDoneCollected1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 12)
            {
                CurrentlyTalking = true;
                dialogBoxDoneCollected1.SetActive(false);
                dialogBoxDoneCollected2.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton0)) { if (i == 13)
            {
                CurrentlyTalking = true;
                // This last step has no wait, so the lock is set and cleared in the same frame and
                // i stops at 14.
                i++;
                dialogBoxDoneCollected2.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}  
