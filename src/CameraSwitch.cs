/*
 * Swaps between two camera objects while a player-tagged collider is inside this trigger: entering
 * shows the second camera, and leaving brings back the first.
 */
using UnityEngine;
using UnityEngine.Playables;

public class CameraSwitch : MonoBehaviour {

public GameObject cameraOne;
public GameObject cameraTwo;
void OnTriggerEnter(Collider other)

    {
        if (other.CompareTag("Player"))
        {
            cameraOne.SetActive(false);
            cameraTwo.SetActive(true);
        }
    }

void OnTriggerExit(Collider other)

    {
        if (other.CompareTag("Player"))
        {
            cameraTwo.SetActive(false);
            cameraOne.SetActive(true);
        }
    }
}
