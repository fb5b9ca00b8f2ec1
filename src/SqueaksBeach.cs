/*
 * Runs a four-press exchange with an NPC inside this trigger, one step per press of Y or joystick
 * button 3. After the third step it sets the shared gamemanager's AbletoRun to 1 and stores it in
 * PlayerPrefs. Update starts Conversation, shows the prompt at step 1 and hides it at step 2. The
 * player-outside block comes last, so its hiding wins.
 */
using System.Collections;
using UnityEngine;

public class SqueaksBeach : MonoBehaviour
{
    public bool playerInRange;
    /// <summary>
    /// Holds steps 1 to 4 and 5 when done. It is not saved, so a new instance starts again at 1
    /// while AbletoRun stays stored.
    /// </summary>
    int i = 1;
    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    private bool CurrentlyTalking;
    public gamemanager gm;
    void Start()
    {
        gm = gamemanager.Instance;
    }

    void Update()
    {
        // Replaces the inspector audioSource with this GameObject's AudioSource each frame.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange && i <= 4 && !CurrentlyTalking)
        {

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {

                // The coroutine runs to its first yield within this frame, so its GetKeyDown
                // checks still see this press. After its wait it usually ends, and the next press
                // starts over at the block for the new i.
                StartCoroutine("Conversation");

            }

        }

        if (playerInRange && i == 1)
        {

            buttonPrompt.SetActive(true);

        }
        if (i == 2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        if (!playerInRange)
        {

            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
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

            if (i == 1)
            {
                CurrentlyTalking = true;

                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1);

                yield return new WaitForSeconds(1);

                i++;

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
                audioSource.PlayOneShot(leilaTalk1, 1);

                yield return new WaitForSeconds(1);

                i++;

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
                audioSource.PlayOneShot(NPCTalk2, 1);
                yield return new WaitForSeconds(1);
                // Set only after the one-second wait. The coroutine keeps running if the player
                // leaves range in the meantime.
                gamemanager.Instance.AbletoRun = 1;
                PlayerPrefs.SetInt("AbletoRun", gamemanager.Instance.AbletoRun);
                // Save writes the preference to disk now instead of waiting for the application to
                // quit.
                PlayerPrefs.Save();

                i++;

                CurrentlyTalking = false;
            }


        }

        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 4)
            {

                // i becomes 5 before the wait, so Update stops starting conversations without
                // needing CurrentlyTalking.
                i++;
                dialogBox3.SetActive(false);

                yield return new WaitForSeconds(1);

            }


        }




    }
}
