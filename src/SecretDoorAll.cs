/*
 * Opens the door only when the player enters holding at least one of each of the five secrets and
 * at least 500 TFish, 61 TYarn and 35 TSparkly. Nothing here closes it again.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class SecretDoorAll : MonoBehaviour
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
        if (other.CompareTag("Player") && gm.currentSecret1 >= 1 && gm.currentSecret2 >= 1 && gm.currentSecret3 >= 1 && gm.currentSecret4 >= 1 && gm.currentSecret5 >= 1 && gm.TFish >= 500 && gm.TYarn >= 61 && gm.TSparkly >= 35)
        {
            DoorAnimator.SetBool("IsOpen", true);
        }
    }
}
