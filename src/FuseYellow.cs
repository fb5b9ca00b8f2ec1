/*
 * Runs a stair cutscene each time a Fuse-tagged collider enters the trigger. Spark plays and the
 * view switches to cameraTwo; after two seconds Rumble plays and Stairs gets Move. Four seconds
 * later cameraOne returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FuseYellow : MonoBehaviour
{
public AudioSource audioSource;
public AudioClip Spark;
public AudioClip Rumble;
public Animator Stairs;
public GameObject cameraOne;
public GameObject cameraTwo;
private AudioListener cameraOneAudioLis;
private AudioListener cameraTwoAudioLis;

void OnTriggerEnter(Collider collision){
if (collision.gameObject.CompareTag("Fuse")){
    StartCoroutine(Activate());
}
}
IEnumerator Activate(){
    audioSource.PlayOneShot(Spark, 1f);
    cameraTwo.SetActive(true);
    cameraOne.SetActive(false);
    yield return new WaitForSeconds(2);
    audioSource.PlayOneShot(Rumble, 1f);
    Stairs.SetBool("Move", true);
    yield return new WaitForSeconds(4);
    cameraTwo.SetActive(false);
    cameraOne.SetActive(true);
}
}
