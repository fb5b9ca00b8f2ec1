/*
 * Hides a collectible and records it in PlayerPrefs when the player touches it, then credits the
 * game manager, plays a sound and an effect, and shows a UI notice for ten seconds. Start reads
 * the same saved key, so a pickup taken in an earlier session stays hidden and untouchable when
 * the scene loads again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hubsecret2pickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;
    public Renderer rend2;
    public Renderer rend3;
    public Animator s2notice;
    public Animator UIAnim;

    private string secretID;

    private void Start()
    {
        // The key includes the object's name, so two pickups with the same name share one saved
        // flag.
        secretID = "H_Secret2_" + gameObject.name;

        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            rend.enabled = false;
            rend2.enabled = false;
            rend3.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt(secretID, 1);
            // Written to disk now rather than waiting for the application to quit.
            PlayerPrefs.Save();

            rend.enabled = false;
            rend2.enabled = false;
            rend3.enabled = false;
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

        FindObjectOfType<gamemanager>().AddHubSecret2(1);
        UIAnim.SetBool("FadeIn", true);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        yield return new WaitForSeconds(10);
        UIAnim.SetBool("FadeIn", false);
    }
}
