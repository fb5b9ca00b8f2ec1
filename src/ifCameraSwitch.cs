/*
 * Switches from cameraOne to cameraTwo when the player enters while cameraOne is active. Nothing
 * here switches back, so a second entry does nothing unless other code reactivates cameraOne.
 */
using UnityEngine;

public class ifCameraSwitch : MonoBehaviour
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
            Debug.Log("In collider");
            
                cameraTwo.SetActive(true);
                cameraOne.SetActive(false);
            
        }
    }

}
