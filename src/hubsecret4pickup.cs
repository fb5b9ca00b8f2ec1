/*
 * Implements a collect-once pickup with a single renderer. Start hides it when its PlayerPrefs
 * flag is already 1. OnTriggerEnter sets that flag, hides the pickup and starts End, which credits
 * one hub secret 4 to the game manager and fades the UI notice in for ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hubsecret4pickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;
    public Animator s4notice;
    public Animator UIAnim;

    private string secretID;

    private void Start()
    {
        secretID = "H_Secret4_" + gameObject.name;

        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            rend.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt(secretID, 1);
            PlayerPrefs.Save();

            rend.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(End());
        }
    }


    IEnumerator End()
    {
        if (sfx != null)
        {
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }
        // FindObjectOfType returns the first active gamemanager; with none in the scene this line
        // throws and the fade-in below never runs.
        FindObjectOfType<gamemanager>().AddHubSecret4(1);
        UIAnim.SetBool("FadeIn", true);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        yield return new WaitForSeconds(10);
        UIAnim.SetBool("FadeIn", false);
    }
}
