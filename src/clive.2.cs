/*
 * Controls a one-time, three-step talk triggered from a zone. playerInRange follows the
 * Player-tagged collider entering or leaving. Update turns it into the button prompt and starts
 * Conversation on each Y or joystick button 3 press. The coroutine, keyed on i, shows dialogBox1,
 * then dialogBox2, then closes both, while CurrentlyTalking blocks overlapping coroutines during
 * the one-second waits.
 */
using System.Collections;
using UnityEngine;

public class clive : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip NPCTalk1;
    /// <summary>
    /// Stages 1 to 3 select the step; 4 means finished.
    /// </summary>
    int i = 1;

    bool CurrentlyTalking;

    void Update()
    {
        audioSource = GetComponent<AudioSource>();
        if (playerInRange && i <= 3)
        {
            buttonPrompt.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        // Runs every frame while the player is away, forcing the prompt and both boxes off even if
        // a coroutine is mid-step.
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
                // The last step has no wait: i goes to 4 at once and the flag clears in the same
                // frame, after which Update never reaches StartCoroutine again.
                CurrentlyTalking = true;
                i++;
                dialogBox2.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
