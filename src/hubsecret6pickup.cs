/*
 * Implements a collect-once pickup with two renderers. A name-keyed PlayerPrefs flag hides it on
 * later loads. Touching it as the Player saves the flag, hides it and runs End to credit one hub
 * secret 6, play the sound, spawn the effect and show the UI notice for ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hubsecret6pickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;
    public Renderer rend2;
    public Animator s6notice;
    public Animator UIAnim;

    private string secretID;

    private void Start()
    {
        secretID = "H_Secret6_" + gameObject.name;

        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            rend.enabled = false;
            rend2.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged Player count; anything else passes through without effect.
        if (other.CompareTag("Player"))
        {
  
            PlayerPrefs.SetInt(secretID, 1);
            PlayerPrefs.Save();

            rend.enabled = false;
            rend2.enabled = false;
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
        FindObjectOfType<gamemanager>().AddHubSecret6(1);
        UIAnim.SetBool("FadeIn", true);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        // The wait uses scaled game time, so pausing with a timeScale of 0 keeps the notice up.
        yield return new WaitForSeconds(10);
        UIAnim.SetBool("FadeIn", false);
    }
}
