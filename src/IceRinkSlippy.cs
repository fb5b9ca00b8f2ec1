/*
 * Sets CM's playerInRangeofIce flag when a Player-tagged collider enters this trigger;
 * IceRinkNonSlippy clears it on exit.
 */
using UnityEngine;

public class IceRinkSlippy : MonoBehaviour
{

    public Movement CM;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            CM.playerInRangeofIce = true;
        }
    }
}
