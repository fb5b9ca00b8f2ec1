/*
 * Runs the same collect-once flow for a pickup drawn by four renderers. A saved PlayerPrefs flag
 * keyed by the object's name keeps it hidden across sessions. Touching it saves the flag, hides
 * it, then runs End to credit the game manager, play feedback and show the UI notice for ten
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hubsecret3pickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;
    public Renderer rend2;
    public Renderer rend3;
    public Renderer rend4;
    public Animator s3notice;
    public Animator UIAnim;

    private string secretID;

    private void Start()
    {
        secretID = "H_Secret3_" + gameObject.name;

        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            rend.enabled = false;
            rend2.enabled = false;
            rend3.enabled = false;
            rend4.enabled = false;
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
            rend2.enabled = false;
            rend3.enabled = false;
            rend4.enabled = false;
            // Disabling the collider stops further trigger entries, so End runs once per pickup.
            // The GameObject stays active, which lets the coroutine finish.
            gameObject.GetComponent<BoxCollider>().enabled = false;

            StartCoroutine(End());
        }
    }


    IEnumerator End()
    {
        if (sfx != null)
        {
            // Expects an object named Sound Handler with an AudioSource; its current clip is
            // replaced and restarted.
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }
        FindObjectOfType<gamemanager>().AddHubSecret3(1);
        UIAnim.SetBool("FadeIn", true);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        yield return new WaitForSeconds(10);
        UIAnim.SetBool("FadeIn", false);
    }
}
