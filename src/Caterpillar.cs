using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Step-by-step dialogue. i is the next step: 1 to 4 open boxes 1 to 4, and 5 closes box 4.
/// </summary>
public class Caterpillar : MonoBehaviour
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
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    private int i = 1; // Initial level of dialogue
    private bool CurrentlyTalking;

    // Update is called once per frame
    void Update()
    {
        // This overwrites any Inspector-assigned audioSource with this object's own AudioSource
        // every frame.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange && i == 1) // Only player activated the prompt once in range, and if they haven't solved puzzle yet
        {
            buttonPrompt.SetActive(true);
        }

        // Removes button prompt when two
        // Second condition is just in case to make sure no button prompts are shown
        if (i == 2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        // If statement ensures that a player has finished the short dialog before they can replay it
        if (playerInRange && i <= 7 && !CurrentlyTalking)
        {
            // CurrentlyTalking blocks a new press during a step's one-second wait.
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
    /// later frame, so no further block runs. When a block's i check fails, the next block runs in
    /// the same frame while the key is still down.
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

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3)) // Empty dialogue to increase i
        {
            // This step has no yield, so it finishes in the same frame it is pressed.
            if (i == 5)
            {
            CurrentlyTalking = true;
            dialogBox4.SetActive(false);
            i++;
            CurrentlyTalking = false;
            }
        }
    }
}
