/*
 * Runs a five-press exchange while a Player-tagged collider is in this trigger; each press of Y or
 * joystick button 3 shows the next box and clip through Conversation. Update keeps the prompt
 * active every frame while in range with i from 1 to 5, and hides prompts and boxes when the
 * player leaves. No talking flag is kept: each step advances i before its one-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tortoise : MonoBehaviour
{
    public bool playerInRange;
    /// <summary>
    /// Holds steps 1 to 5 and 6 when done. It is kept across leaving and re-entering the trigger.
    /// </summary>
    int i = 1;
    public GameObject buttonPrompt;
    public GameObject buttonPromptKeyboard;
    public GameObject dialogBox1;
    public GameObject dialogBox2;
    public GameObject dialogBox3;
    public GameObject dialogBox4;
    public GameObject dialogBoxDone;
    public AudioSource audioSource;
    public AudioClip leilaTalk1;
    public AudioClip leilaTalk2;
    public AudioClip tortoiseTalk1;    

    void Update()
    {    
        // Replaces the inspector audioSource with this GameObject's AudioSource each frame.
        audioSource = GetComponent<AudioSource>();

        if (playerInRange && i<=5)
        {

            // Set every frame, so hiding the prompt elsewhere lasts only until the next frame
            // while i is at most 5.
            buttonPrompt.SetActive(true);

            if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
            {

                // Nothing blocks this during a pause. A press one frame into step 1's wait starts
                // a second coroutine that runs step 2 at once, since i already reads 2.
                StartCoroutine ("Conversation");

            }

        }
        
        if (!playerInRange)
        {

            buttonPrompt.SetActive(false);
            buttonPromptKeyboard.SetActive(false);
            dialogBox1.SetActive(false);
            dialogBox2.SetActive(false);
            dialogBox3.SetActive(false);
            dialogBox4.SetActive(false);
            dialogBoxDone.SetActive(false);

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

        //Tortoise 1st time
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if(i == 1)
            {
                
                // Advancing before the yield is what lets the next press, even one made mid-wait,
                // reach the following block.
                i ++;

                dialogBox1.SetActive(true);
                audioSource.PlayOneShot(leilaTalk1, 1);

                yield return new WaitForSeconds(1);

            }


        }

        //Tortoise 1st time
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 2)
            {

                i ++;

                dialogBox1.SetActive(false);
                dialogBox2.SetActive(true);
                audioSource.PlayOneShot(tortoiseTalk1, 1);

                yield return new WaitForSeconds(1);

            }


        }

        //Tortoise 1st time
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 3)
            {

                i ++;

                dialogBox2.SetActive(false);
                dialogBox3.SetActive(true);
                audioSource.PlayOneShot(leilaTalk2, 1);

                yield return new WaitForSeconds(1);

            }


        }

        //Tortoise 1st time
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 4)
            {

                i ++;

                dialogBox3.SetActive(false);
                
                dialogBox4.SetActive(true);
                // Steps 2 and 4 both play tortoiseTalk1.
                audioSource.PlayOneShot(tortoiseTalk1, 1);

                yield return new WaitForSeconds(1);

            }


        }




        //Tortoise 1st time
        if (Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(KeyCode.JoystickButton3))
        {

            if (i == 5)
            {
                buttonPrompt.SetActive(false);
                buttonPromptKeyboard.SetActive(false);

                dialogBox4.SetActive(false);


                // i reaches 6 after the prompts are hidden, and Update's i <= 5 test then stops
                // showing them again.
                i ++;

                yield return new WaitForSeconds(1);

            }


        }





        

    }
    
}
