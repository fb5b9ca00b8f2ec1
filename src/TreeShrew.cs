/*
 * Drives a two-part NPC exchange that ends by giving the player a key. The first conversation,
 * steps 1 to 8, advances on each press of joystick button 3 or keypad Enter while the player is
 * inside the trigger. The second, steps 9 to 14, opens only once the gamemanager's currentChilli
 * reaches 7. Update decides which coroutine a press starts, and each coroutine runs just the block
 * whose step matches i and then advances i, while CurrentlyTalking shuts out presses during a
 * step's wait. The second conversation adds one key and finally sets the TreeShrewGive animator
 * bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreeShrew : MonoBehaviour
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
    public GameObject dialogBox7;

    //for when player returns with chillis
    public GameObject dialogBoxDone1;
    public GameObject dialogBoxDone2;
    public GameObject dialogBoxDone3;
    public GameObject dialogBoxDone4;
    public GameObject dialogBoxDone5;

    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip leilaTalk3;
    public AudioClip leilaTalk4;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    public AudioClip NPCTalk3;
    public AudioClip keyPickup;

    /// <summary>
    /// Found by type in Start; Update reads currentChilli from it every frame, so a gamemanager
    /// must exist in the scene before the first Update.
    /// </summary>
    public gamemanager gm;

    public Animator TreeShrewGive;
    public Animator KeyUIAnimation;

    private void Start()
    {
        gm = FindObjectOfType<gamemanager>();

    }

    /// <summary>
    /// Step counter: 1 to 8 for the first conversation, 9 to 14 for the return visit, and 15 once
    /// the last step has run, which lies outside both ranges Update accepts, so no more steps
    /// start.
    /// </summary>
    int i = 1;
    bool CurrentlyTalking;


    void Update()
    {
        audioSource = GetComponent<AudioSource>();

        //trigger the dialog start
        if (playerInRange == true && i == 1
            || //very messy way of doing different dialog
            i == 9 && gm.currentChilli >= 7)
        {
            // Because && binds tighter than ||, the prompt shows when the player is in range at
            // step 1, or at step 9 with at least 7 chillis whether the player is in range or not.
            buttonPrompt.SetActive(true);
        }

        // Step 2 or 10 means a conversation has begun, so both prompts are cleared.
        if (i == 2 || i == 10)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        //first (and second) interact
        if (playerInRange == true && i <= 8 && CurrentlyTalking == false)
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // The coroutine runs up to its first yield within this frame, so its own
                // GetKeyDown checks still see this press.
                StartCoroutine("Conversation");
            }
        }


        // Leaving clears only the first conversation's boxes and the prompts; the dialogBoxDone
        // boxes are left as they are.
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
            dialogBox7.SetActive(false);
        }

        //return
        if (playerInRange == true && i >= 9 && i <= 14 && gm.currentChilli >= 7 && CurrentlyTalking == false)
        {
            // Like the first conversation this needs the player in range and no step in progress,
            // and it also needs i from 9 to 14 and currentChilli at 7 or more, read again on each
            // frame.
            if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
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
    /// One press advances one step: every block re-checks the key, and after a yield the press lies
    /// in an earlier frame, so no later block passes. Example: at i 4, box3 gives way to box4,
    /// NPCTalk2 plays, and one second later i is 5.
    /// </summary>
    IEnumerator Conversation()
    {

        ///////////////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 1)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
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
                CurrentlyTalking = true;
                dialogBox6.SetActive(false);
                dialogBox7.SetActive(true);
                audioSource.PlayOneShot(leilaTalk4, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }
        ///////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 8)
            {
                CurrentlyTalking = true;
                dialogBox7.SetActive(false);
                // i reaches 9, which closes the first conversation. The second waits on the chilli
                // count and a new press: the wait keeps this press from starting it at once.
                i += 1;
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }

        }

    }

    /// <summary>
    /// Works the same way as Conversation for steps 9 to 14, reusing the first conversation's voice
    /// clips for its lines.
    /// </summary>
    IEnumerator ConversationDone()
    {

        ///////////////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 9)
            {
                CurrentlyTalking = true;
                dialogBoxDone1.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }

        /////////////////////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 10)
            {

                CurrentlyTalking = true;
                dialogBoxDone1.SetActive(false);
                dialogBoxDone2.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i += 1;
                CurrentlyTalking = false;
            }

        }

        //key appears
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 11)
            {

                CurrentlyTalking = true;
                dialogBoxDone2.SetActive(false);
                dialogBoxDone3.SetActive(true);
                audioSource.PlayOneShot(NPCTalk2, 1f);


                // Adds one key through a fresh lookup of the gamemanager by type, then plays the
                // pickup sound on top of NPCTalk2.
                FindObjectOfType<gamemanager>().AddKey(1);
                audioSource.PlayOneShot(keyPickup, 1f);
                // The key UI fades in for one second and out for another, so this step holds
                // CurrentlyTalking for two seconds in all.
                KeyUIAnimation.SetBool("FadeIn", true);
                yield return new WaitForSeconds(1f);
                KeyUIAnimation.SetBool("FadeIn", false);
                yield return new WaitForSeconds(1f);

                i += 1;
                CurrentlyTalking = false;
            }

        }

        //////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 12)
            {
                CurrentlyTalking = true;
                // i moves on before the wait here, but CurrentlyTalking still holds off new
                // presses until the second has passed.
                i += 1;

                buttonPrompt.SetActive(false);
                buttonPromptKeyboard.SetActive(false);

                dialogBoxDone3.SetActive(false);
                dialogBoxDone4.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1f);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }

        }
        //////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 13)
            {
                CurrentlyTalking = true;
                i += 1;
                buttonPrompt.SetActive(false);
                buttonPromptKeyboard.SetActive(false);
                dialogBoxDone4.SetActive(false);
                dialogBoxDone5.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1f);
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }

        }
        //////////////////////////////////////////////////////
        if (Input.GetKeyDown(KeyCode.Joystick1Button3) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 14)
            {
                CurrentlyTalking = true;
                // i becomes 15, outside both ranges that Update accepts, so no later press starts
                // another step.
                i += 1;
                dialogBoxDone5.SetActive(false);

                                //run the animation -> call the function AT THE END
                TreeShrewGive.SetBool("TreeShrewGive", true);

                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }

        }
    }

}
