/*
 * Keeps a public flag true while a Player-tagged collider is inside this trigger and false once it
 * leaves; nothing here reads the flag.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour
{

    public bool PlayerInRangeofCameraRotate;
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            PlayerInRangeofCameraRotate = true;
        }
    }
    
    void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            PlayerInRangeofCameraRotate = false;

        }
    }
}
