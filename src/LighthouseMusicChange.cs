/*
 * Swaps background audio while a Player-tagged collider is inside: entering deactivates AudioMP3
 * and activates AudioMidi, and leaving reverses that.
 */
using UnityEngine;

public class LighthouseMusicChange : MonoBehaviour
{

    public GameObject AudioMP3;
    public GameObject AudioMidi;

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {

            AudioMP3.SetActive(false);
            AudioMidi.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)

    {
        if (other.CompareTag("Player"))
        {

            AudioMP3.SetActive(true);
            AudioMidi.SetActive(false);
        }
    }
}
