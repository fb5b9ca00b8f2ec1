/*
 * Makes a one-way switch to cameraTwo when the player enters while cameraOne is active. Once
 * cameraOne is off, further entries do nothing here.
 */
using UnityEngine;

public class ifCameraSwitchLast : MonoBehaviour
{
    public GameObject cameraOne;
    public GameObject cameraTwo;

    private AudioListener cameraOneAudioLis;
    private AudioListener cameraTwoAudioLis;

    // Start is called before the first frame update
    void Start()
    {
        cameraOneAudioLis = cameraOne.GetComponent<AudioListener>();
        cameraTwoAudioLis = cameraTwo.GetComponent<AudioListener>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && cameraOne.activeSelf)
        {
            cameraTwo.SetActive(true);
            cameraOne.SetActive(false);
        }
    }

}
