/*
 * Runs a four-line dialogue with this NPC, advancing one step per press of Y or keypad Enter while
 * the player is inside the trigger. The trigger callbacks set playerInRange. Update shows or hides
 * the prompts and dialog boxes from that flag and from the step counter i, and starts Conversation
 * on a press. Conversation shows the next box and voice clip and then advances i, while
 * CurrentlyTalking holds off new presses during each one-second pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Goose : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;
    public GameObject dialogBox1, dialogBox2, dialogBox3, dialogBox4;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    private bool CurrentlyTalking;
    /// <summary>
    /// i is the next step: 1 to 4 show dialog boxes 1 to 4, 5 hides box 4, and from 6 on no step
    /// matches, so further presses do nothing.
    /// </summary>
    private int i = 1;

    void Update()
    {
        // Conversation runs up to its first yield inside this call, in this same frame, so its own
        // GetKeyDown check still sees this press.
        if (playerInRange == true && i <= 7 && CurrentlyTalking == false)
        {
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                StartCoroutine("Conversation");
            }
        } 
        if (playerInRange == true && i==1)
        {
         buttonPrompt.SetActive(true);
        }
        
        // Once i reaches 2 both prompts are hidden, and after that only the i==1 branch ever shows
        // one.
        if (i==2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }
        
        // Leaving hides everything but keeps i, so after the player returns the next press carries
        // on from the saved step.
        if (playerInRange != true)
        { 
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
        }
    }    

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
            playerInRange = true;
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
            playerInRange = false;
    }

    IEnumerator Conversation()
    {
        // Each block re-reads the key. A block that comes after a pause runs in a later frame, so
        // it only fires if the key goes down on exactly the frame the wait ends.
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 1)
                {
                CurrentlyTalking = true;
                // Step 1 advances i before its pause, unlike the later steps. Pressing at i=1
                // shows box 1 and plays NPCTalk1, and i is already 2 during the wait, so Update
                // hides the prompts at once.
                i = i + 1;                
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot (NPCTalk1, 1.0f);
                yield return new WaitForSeconds(1);
                CurrentlyTalking = false;
                }
        } 
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 2)
                {
                CurrentlyTalking = true;
                dialogBox1.SetActive(false);                
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot (leilaTalk1, 1.0f);
                yield return new WaitForSeconds(1);
                // i advances only after the pause, so it still names this step for one second;
                // CurrentlyTalking stops Update from starting the step again in that time.
                i = i + 1;
                CurrentlyTalking = false;
                }
        } 
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 3)
                {
                CurrentlyTalking = true;
                dialogBox2.SetActive(false);                
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot (NPCTalk2, 1.0f);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
                }
        } 
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 4)
                {
                CurrentlyTalking = true;
                dialogBox3.SetActive(false);                
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot (leilaTalk2, 1.0f);
                yield return new WaitForSeconds(1);
                i = i + 1;
                CurrentlyTalking = false;
                }
        } 
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 5)
                {
                // This last step hides box 4 with no clip and no pause and leaves i at 6.
                CurrentlyTalking = true;
                dialogBox4.SetActive(false);                
                i = i + 1;
                CurrentlyTalking = false;
                }
        } 
    }

    
}
