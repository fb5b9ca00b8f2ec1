/*
 * Runs a four-step NPC conversation while the player is inside this trigger, advancing one step
 * per Y key or joystick button 3 press; here the NPC's clip plays first. The trigger callbacks set
 * playerInRange. Update shows the prompt and starts the Conversation coroutine, which advances the
 * shared counter i. Leaving hides the prompts and boxes but keeps i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PenguinSmall : MonoBehaviour
{
    public bool playerInRange;
    
    public GameObject buttonPrompt,buttonPromptKeyboard, dialogBox1, dialogBox2, dialogBox3;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    /// <summary>
    /// Blocks new coroutines during a step's one-second wait so one press cannot run a step twice.
    /// </summary>
    private bool CurrentlyTalking;
    
    /// <summary>
    /// Starts at 1. It reaches 5 after dialogBox3 closes, which ends the talk because Update
    /// requires i &lt;= 4.
    /// </summary>
    int i = 1;
    
    // Update is called once per frame
    void Update()
    {
        // Each frame this takes the AudioSource on this GameObject, overriding the inspector
        // value.
        audioSource = GetComponent<AudioSource>();
        if(playerInRange && i == 1)
        {
            buttonPrompt.SetActive(true);
        }

        if(i == 2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        if(playerInRange && i <= 4 && !CurrentlyTalking)
        {
            if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        
        // Runs every frame while the player is out of range, hiding even a box shown by a step
        // that is still waiting.
        if(!playerInRange)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
        }
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            playerInRange = false;

        }
    }
    
    /// <summary>
    /// Only the block matching i acts. GetKeyDown is true only in the frame of the press, so after
    /// the wait the next block normally sees false. For example, a press at i == 2 swaps dialogBox1
    /// for dialogBox2, plays leilaTalk1 and leaves i at 3.
    /// </summary>
    IEnumerator Conversation()
    {

        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 1)
            {   CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(NPCTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 2)
            {   CurrentlyTalking = true;
                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 3)
            {   CurrentlyTalking = true;
                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(NPCTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 4)
            {   CurrentlyTalking = true;
                dialogBox3.SetActive(false);
                i++;
                CurrentlyTalking = false;
            }
        }
        
    }
}
