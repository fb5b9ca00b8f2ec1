using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two-part dialogue. Steps 1 to 7 are the intro and 8 to 10 the reward. The reward runs only once
/// gm.currentAlgae is at least 6, and i becomes 11 after the last step.
/// </summary>
public class Flamingo : MonoBehaviour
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
    public Animator FlamingoGive;
    private int i = 1; // Initial level of dialogue
    private bool CurrentlyTalking;

    void Start()
    {
        gm = FindObjectOfType<gamemanager>();
    }
    // Update is called once per frame
    void Update()
    {
        // This overwrites any Inspector-assigned audioSource with this object's own AudioSource
        // every frame.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange && i == 1 || i == 8 && gm.currentAlgae == 6) // Only player activated the prompt once in range, and if they haven't solved puzzle yet
        {
            buttonPrompt.SetActive(true);
        }

        // Removes button prompt when two
        // Second condition is just in case to make sure no button prompts are shown
        if (i == 2 || i == 9)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        // For after the puzzle has been completed
        if (playerInRange && i == 8 && gm.currentAlgae >= 6) // Only player activated the prompt once in range, and if they haven't solved puzzle yet
        {
            buttonPrompt.SetActive(true);
        }

        // If statement ensures that a player has finished the short dialog before they can replay it
        if (playerInRange && i <= 7 && !CurrentlyTalking)
        {
            if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }

        // Turns off dialogue box when a player walks away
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

        // For reward dialog after puzzle
        if (playerInRange && i >= 8 && i <= 10 && gm.currentAlgae >= 6 && !CurrentlyTalking)
        {
            if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("ConversationDone");
            }
        }

        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBoxDone1.SetActive(false);
            dialogBoxDone2.SetActive(false);
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }

    /// <summary>
    /// Each press advances exactly one step. Once a block has yielded, GetKeyDown is false on the
    /// later frame. When a block's i check fails, the next block runs in the same frame.
    /// </summary>
    IEnumerator Conversation()
    {
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // First dialogue and sound
        {
            if (i == 1)
            {
            CurrentlyTalking = true;
            // i is raised before the wait here, so Update's check sees step 2 at once and hides
            // the prompt.
            i++;
            dialogBox1.SetActive(true);
            audioSource.PlayOneShot(leilaTalk1, 1f);
            yield return new WaitForSeconds(1f);
            CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Second dialogue and sound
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

       if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Third dialogue and sound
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

       if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Fourth dialogue and sound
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

       if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Fifth dialogue and sound
        {
            if (i == 5)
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

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Sixth dialogue and sound
        {
            if (i == 6)
            {
            CurrentlyTalking = true;
            dialogBox5.SetActive(false);
            dialogBox6.SetActive(true);
            audioSource.PlayOneShot(leilaTalk3, 1f);
            yield return new WaitForSeconds(1f);
            i++;
            CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Empty dialogue to increase i
        {
            // It closes the last box and moves i to 8, the first reward step. The wait keeps this
            // press from also starting the reward talk.
            if (i == 7)
            {
            CurrentlyTalking = true;
            dialogBox6.SetActive(false);
            i++;
            yield return new WaitForSeconds(1f);
            CurrentlyTalking = false;
            }
        }
    }

    /// <summary>
    /// Same one-press-per-step pattern as Conversation, for steps 8 to 10.
    /// </summary>
    IEnumerator ConversationDone()

    {
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // First dialogue and sound
        {
            if (i == 8)
            {
            CurrentlyTalking = true;
            dialogBoxDone1.SetActive(true);
            audioSource.PlayOneShot(leilaTalk1, 1f);
            yield return new WaitForSeconds(1f);
            i++;
            CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Second dialogue and sound
        {
            if (i == 9)
            {
            CurrentlyTalking = true;
            // i becomes 10 before the wait, so the gift animation is triggered only once.
            i++;
            dialogBoxDone1.SetActive(false);
            dialogBoxDone2.SetActive(true);
            audioSource.PlayOneShot(NPCTalk1, 1f);
            // The gift animation starts here, on the second reward step.
            FlamingoGive.SetBool("FlamingoGive", true);
            yield return new WaitForSeconds(1f);
            CurrentlyTalking = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Last empty dialogue, increases i
        {
            if (i == 10)
            {
            CurrentlyTalking = true;
            i++;
            dialogBoxDone2.SetActive(false);
            CurrentlyTalking = false;
            }
        }
    }
}
