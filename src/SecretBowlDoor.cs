/*
 * Opens the door animator when the player enters with gm.currentBowl at 5 or more. Nothing here
 * closes it again, and entering with fewer bowls does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class SecretBowlDoor : MonoBehaviour
{
    private Animator DoorAnimator;
    private gamemanager gm;

    // Start is called before the first frame update
    void Start()
    {
        DoorAnimator = GetComponent<Animator>();
        gm = gamemanager.Instance;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && gm.currentBowl >= 5)
        {
            DoorAnimator.SetBool("IsOpen", true);
        }
    }
}
