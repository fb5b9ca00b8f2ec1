/*
 * Mirrors whether a Player-tagged collider is inside this trigger into icicle.playerNearby, which
 * PlayIcicleSound1 checks before playing the icicle sound.
 */
using UnityEngine;

public class IcicleTrigger : MonoBehaviour
{
    public PlayIcicleSound icicle; // reference to the script on the other object

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            icicle.playerNearby = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            icicle.playerNearby = false;
        }
    }
}
