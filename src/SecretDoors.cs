/*
 * Opens the door for the player when the gamemanager counter named by SecretNeeded is at least 1,
 * so one component type serves five doors.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class SecretDoors : MonoBehaviour
{
    private Animator DoorAnimator;
    private gamemanager gm;

    public string SecretNeeded;

    // Start is called before the first frame update
    void Start()
    {
        DoorAnimator = GetComponent<Animator>();
        gm = gamemanager.Instance;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // SecretNeeded must match "Secret1" to "Secret5" exactly, and any other value never
            // opens the door. Example: with "Secret3" and currentSecret3 at 0, entering does
            // nothing until a later entry after that secret is collected.
            if (SecretNeeded == "Secret1" && gm.currentSecret1 >= 1)
            {
                DoorAnimator.SetBool("IsOpen", true);
            }
            else if (SecretNeeded == "Secret2" && gm.currentSecret2 >= 1)
            {
                DoorAnimator.SetBool("IsOpen", true);
            }
            else if (SecretNeeded == "Secret3" && gm.currentSecret3 >= 1)
            {
                DoorAnimator.SetBool("IsOpen", true);
            }
            else if (SecretNeeded == "Secret4" && gm.currentSecret4 >= 1)
            {
                DoorAnimator.SetBool("IsOpen", true);
            }
            else if (SecretNeeded == "Secret5" && gm.currentSecret5 >= 1)
            {
                DoorAnimator.SetBool("IsOpen", true);
            }
        }
    }
}
