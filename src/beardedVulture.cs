/*
 * Runs a three-step talk with the player inside a trigger zone. The trigger callbacks set
 * playerInRange. Update shows the prompt and starts the Conversation coroutine on each Y or
 * joystick button 3 press. The coroutine uses the counter i to pick which dialog box and clip to
 * show. Presses during a step's one-second wait are ignored through CurrentlyTalking, and once i
 * passes 3 the prompt never returns.
 */
using System.Collections;
using UnityEngine;

public class beardedVulture : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip NPCTalk1;
    /// <summary>
    /// Conversation stage, starting at 1; it is never reset, so leaving and re-entering the zone
    /// resumes at the same stage.
    /// </summary>
    int i = 1;

    bool CurrentlyTalking;

    void Update()
    {
        // Reassigned every frame, so whatever AudioSource is set in the Inspector is replaced by
        // the one on this GameObject.
        audioSource = GetComponent<AudioSource>();
        if (playerInRange && i <= 3)
        {
            buttonPrompt.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        // Leaving hides the boxes but keeps i, and a coroutine still waiting will still advance i
        // afterwards.
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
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
            if (i == 1 && CurrentlyTalking == false)
            {
                CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (i == 2 && CurrentlyTalking == false)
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
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (i == 3 && CurrentlyTalking == false)
            {
                CurrentlyTalking = true;
                i++;
                dialogBox2.SetActive(false);
                buttonPrompt.SetActive(false);
                // Unlike the others, this last step keeps CurrentlyTalking set for a second after
                // i is already 4.
                yield return new WaitForSeconds(1f);
                CurrentlyTalking = false;
            }
        }
    }
}
