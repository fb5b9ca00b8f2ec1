/*
 * Opens a door through its animator, on each player entry into this trigger, once the manager's
 * total fish count reaches FishNeeded; nothing here closes it again.
 */
using UnityEngine;

public class FishToPass : MonoBehaviour
{
    public Animator DoorAnimator;
    public int FishNeeded;
    public gamemanager gm;
    // Start is called before the first frame update
    void Start()
    {
        gm = gamemanager.Instance;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && gm.TFish >= FishNeeded)
        {
            DoorAnimator.SetBool("IsOpen", true);
        }
    }
}
