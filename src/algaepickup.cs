/*
 * Collectible algae that stays collected across sessions: when the player touches it, it records a
 * PlayerPrefs flag, adds value through the gamemanager, spawns an effect, plays sfx and fades the
 * algae UI in for five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class algaepickup : MonoBehaviour
{
    public int value;
    public AudioClip sfx;
    public GameObject pickupEffect;

    public Renderer rend;

    public Animator algaeUI;

    private string algaeID;

    void Start()
    {
        // The key is built from the object name, so two pickups with the same name share one
        // collected flag.
        algaeID = "W5_Algae_" + gameObject.name;

        if( PlayerPrefs.GetInt(algaeID, 0) == 1)
        {
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt(algaeID, 1);
            PlayerPrefs.Save();

            // Hidden rather than deactivated so that End, which runs as a coroutine on this
            // object, can finish.
            rend.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;

            StartCoroutine(End());
        }
    }

    IEnumerator End()
    {
        Instantiate(pickupEffect, transform.position, transform.rotation);
        FindObjectOfType<gamemanager>().AddAlgae(value);

        if (sfx != null)
            {
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }

        algaeUI.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5);
        algaeUI.SetBool("FadeIn", false);
        yield return new WaitForSeconds(2);
    }
}
