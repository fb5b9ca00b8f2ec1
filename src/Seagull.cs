/*
 * Update gates presses by range, step and flag, shows the prompt at step 1 and hides it once i
 * reaches 2. It also hides the prompts and all four boxes whenever the player is outside, and the
 * trigger callbacks only toggle playerInRange. Conversation advances i by one per press,
 * alternating the player's and the seagull's clips.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A five-step dialogue advanced with Y or joystick button 3 inside the trigger. The talking flag
/// keeps a press during a pause from starting another coroutine.
/// </summary>
public class Seagull : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip seagullTalk1;
    public AudioClip seagullTalk2;

    /// <summary>
    /// Holds 1 to 5 while talking and 6 when done. It is kept when the player leaves, so a return
    /// resumes at the same step.
    /// </summary>
    int i = 1;       
    private bool CurrentlyTalking;

    void Update()
    {    
        // Each frame replaces the inspector audioSource with this GameObject's AudioSource.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange && i <= 5 && !CurrentlyTalking)
        {

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {

                // Started by name, so the string must match the method. The coroutine runs
                // synchronously to its first yield in this frame, so the first GetKeyDown check
                // inside still sees the press.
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
            dialogBox4.SetActive(false);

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
        // Set before any step and cleared only after the last block. The flag therefore also
        // covers the final pause at step 5 and any step chained on a resume frame.
        CurrentlyTalking = true;

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if(i == 1)
            {

                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1);

                // Resumption comes after Update on a later frame where GetKeyDown is normally
                // false, so the remaining blocks are skipped and the flag is cleared. The next
                // press then starts a new coroutine that reaches the block for i == 2.
                yield return new WaitForSeconds(1);

                i ++;

            }


        }


        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 2)
            {

                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(seagullTalk1, 1);

                yield return new WaitForSeconds(1);

                i ++;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 3)
            {

                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1);

                yield return new WaitForSeconds(1);

                i ++;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 4)
            {
                dialogBox3.SetActive(false);
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(seagullTalk2, 1);

                yield return new WaitForSeconds(1);

                i ++;

            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 5)
            {

                // i goes to 6 first, which closes Update's i <= 5 gate for good.
                i ++;
                dialogBox4.SetActive(false);
                buttonPrompt.SetActive(false);
                buttonPromptKeyboard.SetActive(false);

                yield return new WaitForSeconds(1);

            }


        }

        CurrentlyTalking = false;


    }
    
}
