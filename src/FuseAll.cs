/*
 * Waits until the green, red and blue fuse scripts each report 1, then runs a one-time cutscene.
 * It switches to cameraTwo and after one second plays Rumble on the Sound Handler source and sets
 * the Stairs Move flag. Four seconds later it switches back to cameraOne.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FuseAll : MonoBehaviour
{
    public AudioClip Rumble;
    public Animator Stairs;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public FuseGreen greenF;
    public FuseRed redF;
    public FuseBlue blueF;
    private bool once;

    void Update()
    {
        if(greenF.GreenFuse == 1 && redF.RedFuse == 1 && blueF.BlueFuse == 1 && !once){
            once = true;
            StartCoroutine(Activate());
        }
    }

    IEnumerator Activate(){
        cameraTwo.SetActive(true);
        cameraOne.SetActive(false);
        yield return new WaitForSeconds(1);
        if(Rumble != null){
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = Rumble;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }
        Stairs.SetBool("Move", true);
        yield return new WaitForSeconds(4);
        cameraTwo.SetActive(false);
        cameraOne.SetActive(true);
    }
}
