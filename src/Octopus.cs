/*
 * Runs a two-phase exchange driven by the private step counter i. Steps 1 to 6 run through
 * Conversation on presses of Y or joystick button 3. Steps 7 to 10 run through ConversationDone,
 * open only once the shared gamemanager's currentCream is at least 5, and end by playing the yarn
 * animation. Each press advances one step, CurrentlyTalking blocks presses during the one-second
 * pauses, and Update shows or hides the prompt for the current step and hides every box when the
 * player leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Octopus : MonoBehaviour
{
    public bool playerInRange;
    /// <summary>
    /// Step counter: 1 to 6 in the first phase, 7 to 10 after the cream check, and 11 once the yarn
    /// is given. Only this class changes it.
    /// </summary>
    int i = 1;
    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;
    public GameObject dialogBox5;
    public GameObject dialogBoxDone1;
    public GameObject dialogBoxDone2;
    public GameObject dialogBoxDone3;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip leilaTalk3;
    public AudioClip octopusTalk1;
    public AudioClip octopusTalk2;
    public AudioClip octopusTalk3;
    private bool CurrentlyTalking;
    [SerializeField]
    Animator GiveYarn;

    [SerializeField]
    string YarnMoving = "YarnMoving";

    /// <summary>
    /// Overwritten in Start by gamemanager.Instance, so an inspector value is not kept.
    /// </summary>
    public gamemanager gm;

    void Start()
    {
        gm = gamemanager.Instance;
    }

    void Update()
    {    
        // Replaces the inspector audioSource with this GameObject's AudioSource every frame.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange && i <= 6)
        {

            if ((Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) && !CurrentlyTalking)
            {

                // Started by name, so the string must match the method. The coroutine runs to its
                // first yield within this frame, so its own GetKeyDown checks still see this
                // press.
                StartCoroutine ("Conversation");

            }

        }

        // This check follows the phase-one start in the same frame. Step 6 sets CurrentlyTalking
        // before moving i to 7, so the press that ends phase one cannot also open ConversationDone
        // here. Short-circuiting means gm is only read when i is 7 to 10.
        if (playerInRange && i >= 7 && i <= 10 && gm.currentCream >=5 && !CurrentlyTalking)
        {

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {              
                    StartCoroutine("ConversationDone");              

            }

        }
        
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
        }
        
        // && binds tighter than ||, so this hides the prompts for steps 2 to 6 and 8 onward,
        // leaving step 7 to the block below.
        if (i>=2 && i <=6 || i >=8)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        // In range, at step 1 or at step 7 with 5 or more cream. It runs after the hiding blocks,
        // so when true it shows the prompt this frame.
        if (playerInRange && (i == 1 || i == 7 && gm.currentCream >= 5))
        {
            buttonPrompt.SetActive(true);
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

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if(i == 1)
            {
                CurrentlyTalking = true;

                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1);

                // The coroutine resumes after Update on a later frame, where GetKeyDown is usually
                // false, so the later blocks are skipped and it ends. A press on exactly that
                // resume frame is caught by the next block here instead, since Update still saw
                // CurrentlyTalking as true.
                yield return new WaitForSeconds(1);

                i ++;

                CurrentlyTalking = false;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 2)
            {
                CurrentlyTalking = true;

                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(octopusTalk1, 1);

                yield return new WaitForSeconds(1);

                i ++;

                CurrentlyTalking = false;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 3)
            {

                CurrentlyTalking = true;

                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1);

                yield return new WaitForSeconds(1);

                i ++;

                CurrentlyTalking = false;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 4)
            {

                CurrentlyTalking = true;

                dialogBox3.SetActive(false);
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(octopusTalk2, 1);

                yield return new WaitForSeconds(1);

                i ++;

                CurrentlyTalking = false;

            }


        }


        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 5)
            {

                CurrentlyTalking = true;

                dialogBox4.SetActive(false);
                dialogBox5.SetActive(true);
                audioSource.PlayOneShot(leilaTalk3, 1);

                yield return new WaitForSeconds(1);

                i ++;

                CurrentlyTalking = false;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 6)
            {

                CurrentlyTalking = true;
                i ++;
                // Hidden here as well. At step 7, Update shows the prompt again only once cream
                // reaches 5.
                buttonPrompt.SetActive(false);
                buttonPromptKeyboard.SetActive(false);

                dialogBox5.SetActive(false);

                // Logs the new step value, 7.
                Debug.Log(i);

                yield return new WaitForSeconds(1);

                CurrentlyTalking = false;

            }


        }

    }

    /// <summary>
    /// Second phase, started from Update only when cream is at least 5 and i is 7 to 10. It uses
    /// the same one-step-per-press pattern as Conversation.
    /// </summary>
    IEnumerator ConversationDone()
    {
        
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 7)
            {
                CurrentlyTalking = true;

                dialogBoxDone1.SetActive(true);
                // The clips are reused: steps 7 and 9 play octopusTalk1 and step 8 plays
                // leilaTalk2.
                audioSource.PlayOneShot(octopusTalk1, 1);

                yield return new WaitForSeconds(1);

                i++;

                CurrentlyTalking = false;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 8)
            {
                CurrentlyTalking = true;

                dialogBoxDone1.SetActive(false);
                dialogBoxDone2.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1);

                yield return new WaitForSeconds(1);

                i ++;

                CurrentlyTalking = false;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 9)
            {

                CurrentlyTalking = true;

                dialogBoxDone2.SetActive(false);
                dialogBoxDone3.SetActive(true);
                audioSource.PlayOneShot(octopusTalk1, 1);

                yield return new WaitForSeconds(1);

                i ++;

                CurrentlyTalking = false;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 10)
            {

                // i moves to 11 before the wait, so Update's i <= 10 test rejects presses during
                // it even though CurrentlyTalking is not set.
                i++;
                buttonPrompt.SetActive(false);
                buttonPromptKeyboard.SetActive(false);

                dialogBoxDone3.SetActive(false);

                // Restarts the YarnMoving state from its beginning on base layer 0 of the GiveYarn
                // animator.
                GiveYarn.Play(YarnMoving, 0, 0);

                yield return new WaitForSeconds(1);

            }


        }
    }



}
