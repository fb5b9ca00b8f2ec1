/*
 * When the player enters the trigger, this plays the gate animation from its start. It then shows
 * cameraTwo in place of cameraOne for three seconds before restoring cameraOne.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonCamera : MonoBehaviour
{
    [SerializeField]
    private string GateOpening = "GateOpening";

    [SerializeField]
    private Animator GateOpenStart;

    public GameObject cameraOne;
    public GameObject cameraTwo;

    
    void Start()
    {

    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GateOpenStart.Play(GateOpening, 0, 0f);
            // Disabling its own collider makes the trigger fire once, so the gate and camera cut
            // cannot restart.
            GetComponent<Collider>().enabled = false;
            StartCoroutine(Camera());
            }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {


        }
    }

    IEnumerator Camera()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(3f);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }
}
