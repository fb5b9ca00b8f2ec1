/*
 * When a Player-tagged collider enters this trigger, plays the OutsidePlatform state from its
 * start on the Platform animator. It also switches to cameraTwo for three seconds before switching
 * back to cameraOne.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LHPlatform : MonoBehaviour
{
    [SerializeField]
    Animator Platform;

    public GameObject cameraOne;
    public GameObject cameraTwo;

    [SerializeField]
    string OutsidePlatform = "OutsidePlatform";


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {

            Platform.Play(OutsidePlatform, 0, 0);
            // Disabling this collider keeps later entries from replaying the animation and camera
            // swap.
            GetComponent<Collider>().enabled = false;            
            StartCoroutine(Camera());
            




        }

    }

    private void OnTriggerExit(Collider other)

    {
        if (other.CompareTag("Player"))
        {

        }
    }

    /// <summary>
    /// Both cameras are set explicitly at each end, so whatever active states they had before are
    /// overwritten.
    /// </summary>
    IEnumerator Camera()
    {
        

        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);

        yield return new WaitForSeconds(3);

        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);



    }
}
