/*
 * Opens a gate once all four coloured tent switches have been pressed, then shows it through
 * cameraTwo for four seconds. Each frame Update finds each switch object by name and reads its
 * crate flag and its player flag. A true flag latches into this class's own bool, which nothing
 * here clears, so the switches need not be held down at the same time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class allSwitchesPressed : MonoBehaviour
{
    public GameObject cameraOne;
    public GameObject cameraTwo;


    AudioListener cameraOneAudioLis;
    AudioListener cameraTwoAudioLis;


    public Animator Open;

    public AudioSource audioSource;
    public AudioClip Welldone;

    public bool greenSwitchPressed;
    public bool pinkSwitchPressed;
    public bool greySwitchPressed;
    public bool orangeSwitchPressed;


    bool once;

    void Start()
    {

    }

    void Update()
    {
        //pink switch
        if (GameObject.Find("Tent Switch Pink Top").GetComponent<pinkSwitch>().pressed == true ||
            GameObject.Find("Tent Switch Pink Top").GetComponent<pinkSwitch>().pressedplayer == true)
        {
            pinkSwitchPressed = true;
        }

        //green switch
        if (GameObject.Find("Tent Switch Green Top").GetComponent<greenSwitch>().pressed == true ||
            GameObject.Find("Tent Switch Green Top").GetComponent<greenSwitch>().pressedplayer == true)
        {
            greenSwitchPressed = true;
        }

        //grey switch
        if (GameObject.Find("Tent Switch Grey Top").GetComponent<greySwitch>().pressed == true ||
            GameObject.Find("Tent Switch Grey Top").GetComponent<greySwitch>().pressedplayer == true)
        {
            greySwitchPressed = true;
        }

        //orange switch
        if (GameObject.Find("Tent Switch Orange Top").GetComponent<orangeSwitch>().pressed == true ||
            GameObject.Find("Tent Switch Orange Top").GetComponent<orangeSwitch>().pressedplayer == true)
        {
            orangeSwitchPressed = true;
        }

        if (pinkSwitchPressed && greenSwitchPressed && greySwitchPressed && orangeSwitchPressed && !once)
        {
            // Activate sets once before its first yield, and StartCoroutine runs it up to that
            // yield at once, so only one Activate ever starts.
            StartCoroutine("Activate");
        }

    }

    IEnumerator Activate()
    {
        once = true;

        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);

        Open.SetBool("IsOpen", true);

        // Only the camera cut ends after four seconds; the gate is left open.
        yield return new WaitForSeconds(4);

        cameraTwo.SetActive(false);
        cameraOne.SetActive(true);
    }

}
