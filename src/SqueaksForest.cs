/*
 * Runs a three-line dialogue with this NPC, advancing one step per press of Y or keypad Enter
 * while the player is inside the trigger. The trigger callbacks set playerInRange. Update drives
 * the prompt and the dialog boxes from that flag and from the step counter i, and starts
 * Conversation on a press while i is at most 4 and no step is pausing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SqueaksForest : MonoBehaviour
{
    public bool playerInRange;
    public GameObject buttonPrompt;
    public GameObject dialogBox1, dialogBox2, dialogBox3;
    public AudioSource audioSource;
    public AudioClip LeilaTalk1;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    private bool CurrentlyTalking;
    /// <summary>
    /// Steps: 1 shows box 1 with NPCTalk1, 2 shows box 2 with LeilaTalk1, 3 shows box 3 with
    /// NPCTalk2, and 4 hides box 3; at 5 Update stops starting Conversation.
    /// </summary>
    private int i = 1;
    public gamemanager gm;

    void Update()
    {
        if (playerInRange == true && i <= 4 && CurrentlyTalking == false)
        {
            // Conversation's first block re-reads this same press within this frame, before its
            // first yield, so it does fire.
            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                StartCoroutine("Conversation");
            }
        } 
        if (playerInRange == true && i==1)
        {
         buttonPrompt.SetActive(true);
        }
        
        if (i==2)
        {
            buttonPrompt.SetActive(false);
        }
        // Leaving hides the prompt and all boxes but keeps i, so the next press after the player
        // returns continues from the saved step.
        if (playerInRange != true)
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
            playerInRange = true;
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
            playerInRange = false;
    }

    IEnumerator Conversation()
    {
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (i == 1)
                {
                CurrentlyTalking = true; 
                // i moves to 2 before the pause, so Update hides the prompt at once. The later
                // steps advance i only after their one-second pause, and CurrentlyTalking blocks
                // new presses until then.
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
                audioSource.PlayOneShot (LeilaTalk1, 1.0f);
                yield return new WaitForSeconds(1);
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
                // The last step has no pause, so i becomes 5 and box 3 is hidden in the same frame
                // as the press.
                i = i + 1;
                dialogBox3.SetActive(false);
                CurrentlyTalking = false;
                }
        } 
    }
}
