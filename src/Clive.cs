/*
 * Runs a four-press exchange inside this trigger. Each press of Y or joystick button 3 starts
 * Conversation, which shows the next dialog box, plays one clip and advances the private step
 * counter i. Update gates presses by range, step and CurrentlyTalking, shows the prompt at step 1
 * and hides it at step 2. It also hides the prompts and boxes while the player is outside, and the
 * trigger callbacks only toggle playerInRange.
 */
using System.Collections;
using UnityEngine;

public class Clive : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip cliveTalk1;    
    private bool CurrentlyTalking;
    /// <summary>
    /// Holds 1 to 4 while talking and 5 when done. It is kept when the player leaves, so returning
    /// resumes at the same step.
    /// </summary>
    int i = 1;    

    void Update()
    {    
        // Overwrites any inspector-assigned audioSource with this GameObject's AudioSource every
        // frame.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange && i <= 4 && !CurrentlyTalking)
        {

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {

                // Started by name, so the string must match the method. The coroutine runs to its
                // first yield within this frame, so its own GetKeyDown checks still see this
                // press.
                StartCoroutine ("Conversation");

            }

        }
        
        if (!playerInRange)
        {

            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);

        }

        if (playerInRange && i == 1)
        {

            buttonPrompt.SetActive(true);

        }
        if (i==2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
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

                // The coroutine resumes after Update on a later frame, where GetKeyDown is
                // normally false, so it then ends. The next press starts a fresh coroutine that
                // falls through to the block for i == 2.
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
                audioSource.PlayOneShot(cliveTalk1, 1);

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

                // i becomes 5 before the wait, so Update's i <= 4 test already rejects presses and
                // no talking flag is needed for this step.
                i ++;
                buttonPrompt.SetActive(false);
                buttonPromptKeyboard.SetActive(false);

                dialogBox3.SetActive(false);

                yield return new WaitForSeconds(1);

            }


        }
    }
    
}
