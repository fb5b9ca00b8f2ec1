/*
 * Runs a five-step NPC conversation while the player is inside this trigger, advancing one step
 * per Y key or joystick button 3 press. The trigger callbacks set playerInRange. Update shows the
 * prompt and starts the Conversation coroutine, which advances the shared counter i, swaps dialog
 * boxes and plays clips. Leaving hides every prompt and box but keeps i, so returning resumes the
 * same step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Penguin : MonoBehaviour
{
    public bool playerInRange;
    
    public GameObject buttonPrompt,buttonPromptKeyboard,dialogBox1,dialogBox2,dialogBox3,dialogBox4;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    /// <summary>
    /// True during a step's one-second wait so Update cannot start a second coroutine that repeats
    /// that step.
    /// </summary>
    private bool CurrentlyTalking;
    
    /// <summary>
    /// Step counter: 1 before the first press and 6 after the closing step, when Update stops
    /// starting the coroutine.
    /// </summary>
    int i = 1;
    
    // Update is called once per frame
    void Update()
    {
        // Replaces the inspector's audioSource with the AudioSource on this GameObject every
        // frame, so one must be attached there.
        audioSource = GetComponent<AudioSource>();
        if(playerInRange && i == 1)
        {
            buttonPrompt.SetActive(true);
        }

        // Prompts are shown only at i == 1, so hiding them at i == 2 keeps them hidden afterwards.
        if(i == 2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        if(playerInRange  && i <= 5&& !CurrentlyTalking)
        {
            if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        
       
        if(!playerInRange)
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
    /// Only the block whose step equals i acts. GetKeyDown is true only in the frame of the press,
    /// so after the one-second wait the following block normally sees false. A press at i == 4
    /// shows dialogBox4, plays NPCTalk2 and leaves i at 5. The i == 5 step just closes dialogBox4.
    /// </summary>
    IEnumerator Conversation()
    {

        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 1)
            {   CurrentlyTalking = true;
                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1f);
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
                audioSource.PlayOneShot(NPCTalk1, 1f);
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
                audioSource.PlayOneShot(leilaTalk2, 1f);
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
                dialogBox4.SetActive(true);
                audioSource.PlayOneShot(NPCTalk2, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 5)
            {   CurrentlyTalking = true;
                dialogBox4.SetActive(false);

                i++;
                CurrentlyTalking = false;
            }
        }
        
    }
}
