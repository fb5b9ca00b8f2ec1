/*
 * A collectible that hides itself on player contact, adds its value through gamemanager, spawns an
 * effect, plays a sound, opens an optional fence and fades in a UI panel for five seconds.
 * Collection is stored in PlayerPrefs, and Start checks it to hide a pickup that was already taken
 * and to open its fence.
 */
using System.Collections;
using UnityEngine;

public class Hsparklypickup : MonoBehaviour
{
    public int value;
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Animator sparklyUI;
    public Animator fence;
    public Renderer rend;

    private string sparklyID;

    void Start()
    {
        // The key is built from the object name, so "Sparkly1" gives "H_Sparkly_Sparkly1"; pickups
        // with the same name share one flag.
        sparklyID = "H_Sparkly_" + gameObject.name;

        if (PlayerPrefs.GetInt(sparklyID, 0) == 1)
        {
            rend.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            if (fence != null)
            {
                fence.SetBool("IsOpen", true);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Saving and disabling the collider before the coroutine starts means a pickup counts
            // only once.
            PlayerPrefs.SetInt(sparklyID, 1);
            PlayerPrefs.Save();
            rend.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(Pickup());
        }
    }

    IEnumerator Pickup()
    {
        FindObjectOfType<gamemanager>().HAddSparkly(value);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();

        if (fence != null)
        {
            fence.SetBool("IsOpen", true);
        }

        sparklyUI.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5);
        sparklyUI.SetBool("FadeIn", false);
    }
}
