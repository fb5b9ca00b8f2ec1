/*
 * Runs an eight-step NPC conversation while the player is inside this trigger, advancing one step
 * per Y key or joystick button 3 press. The trigger callbacks set playerInRange. Update shows the
 * prompt and starts the Conversation coroutine, which advances the shared counter i, swaps seven
 * dialog boxes and plays clips. Step 4 also unlocks AbletoBellyFlop on the game manager and in
 * PlayerPrefs, and step 7 switches to a second camera for three seconds. Leaving hides every
 * prompt and box but keeps i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SqueaksIWP : MonoBehaviour
{
    public bool playerInRange;
    
    public GameObject buttonPrompt,buttonPromptKeyboard, dialogBox1, dialogBox2, dialogBox3, dialogBox4,dialogBox5, dialogBox6,dialogBox7;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip leilaTalk3;
    public AudioClip NPCTalk1;
    public AudioClip NPCTalk2;
    public AudioClip NPCTalk3;
    public AudioClip NPCTalk4;
    /// <summary>
    /// Set for each step's wait, so a press during it cannot start a second coroutine that repeats
    /// the step.
    /// </summary>
    private bool CurrentlyTalking;
    public GameObject CameraOne;
    public GameObject CameraTwo;
    
    public gamemanager gm;

    private void Start()
    {
        // Overwrites any inspector value with gamemanager.Instance. Step 4 writes through gm, so
        // Instance must be set before this Start runs.
        gm = gamemanager.Instance;
    }

    /// <summary>
    /// Starts at 1 and reaches 9 after the last step, when Update stops starting the coroutine
    /// because it needs i &lt;= 8.
    /// </summary>
    int i = 1;
	
    

    // Update is called once per frame
    void Update()
    {
        
        
        if(playerInRange && i == 1)
        {
            buttonPrompt.SetActive(true);
        }

        // Prompts appear only at i == 1, so hiding them at i == 2 keeps them hidden for the rest
        // of the talk.
        if(i == 2)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
        }

        if(playerInRange && i <= 8 && !CurrentlyTalking)
        {
            if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                StartCoroutine("Conversation");
            }
        }
        
        // Hides all seven boxes every frame the player is out of range, including one shown by a
        // step that is still waiting.
        if(!playerInRange)
        {
            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
            dialogBox5.SetActive(false);
            dialogBox6.SetActive(false);
            dialogBox7.SetActive(false);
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
    /// Only the block whose step equals i acts. GetKeyDown holds only in the frame of the press, so
    /// after the wait the next block normally sees false and the coroutine ends. A press at i == 5
    /// swaps dialogBox4 for dialogBox5, plays leilaTalk3 and leaves i at 6.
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
                // This runs after the wait, so the unlock happens even if the player walks off
                // meanwhile. The flag goes both to the game manager and to the PlayerPrefs key
                // AbletoBellyFlop, and Save writes the preferences out immediately.
                gm.AbletoBellyFlop = 1;
                PlayerPrefs.SetInt("AbletoBellyFlop",1);
                PlayerPrefs.Save();
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 5)
            {   CurrentlyTalking = true;
                dialogBox4.SetActive(false);
                dialogBox5.SetActive(true);
                audioSource.PlayOneShot(leilaTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 6)
            {   CurrentlyTalking = true;
                dialogBox5.SetActive(false);
                dialogBox6.SetActive(true);
                audioSource.PlayOneShot(NPCTalk3, 1f);
                yield return new WaitForSeconds(1f);
                i++;
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 7)
            {   CurrentlyTalking = true;
                dialogBox6.SetActive(false);
                dialogBox7.SetActive(true);
                audioSource.PlayOneShot(NPCTalk4, 1f);
                // The cameras are switched by activating their GameObjects. CameraTwo stays on for
                // three seconds instead of the usual one, then CameraOne is restored, and
                // CurrentlyTalking stays true for the whole view.
                CameraOne.SetActive(false);
                CameraTwo.SetActive(true);
                yield return new WaitForSeconds(3f);
                CameraTwo.SetActive(false);
                CameraOne.SetActive(true);
                i++;
                CurrentlyTalking = false;
            }
        }
        
        if(Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {
            if(i == 8)
            {   CurrentlyTalking = true;
                dialogBox7.SetActive(false);
                
                i++;
                CurrentlyTalking = false;
            }
        }
        
    }
}
