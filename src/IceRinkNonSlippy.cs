/*
 * Clears CM's playerInRangeofIce flag when a Player-tagged collider leaves this trigger.
 */
using UnityEngine;

public class IceRinkNonSlippy : MonoBehaviour
{
    public Movement CM;


    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            CM.playerInRangeofIce = false;


        }
    }
}
