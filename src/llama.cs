/*
 * Runs a four-step talk while the player is in this object's trigger. The trigger callbacks
 * maintain playerInRange. Update shows the prompt and launches Conversation on each Y or joystick
 * button 3 press until i exceeds 4. Conversation shows dialogBox1, dialogBox2 and dialogBox3 in
 * turn before closing them. Each spoken step holds CurrentlyTalking for one second, so presses
 * made then are dropped rather than queued.
 */
using System.Collections;
using UnityEngine;

public class llama : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip NPCTalk1;
    int i = 1;

    bool CurrentlyTalking;

    void Update()
    {
        audioSource = GetComponent<AudioSource>();
        // The bound 4 matches the last stage block in Conversation; adding stages needs this limit
        // raised too, or the final step is never reachable.
        if (playerInRange && i <= 4)
        {
            buttonPrompt.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        if (!playerInRange)
        {
            buttonPrompt.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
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
                // Third step: dialogBox2 is swapped for dialogBox3 and leilaTalk2 plays, so the
                // clips run leilaTalk1, NPCTalk1, leilaTalk2.
                CurrentlyTalking = true;
                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if (i == 4 && CurrentlyTalking == false)
            {
                // The closing step plays no clip and has no wait, so i reaches 5 in the press
                // frame and Update stops showing the prompt from the next frame.
                CurrentlyTalking = true;
                i++;
                dialogBox3.SetActive(false);
                buttonPrompt.SetActive(false);
                CurrentlyTalking = false;
            }
        }
    }
}
