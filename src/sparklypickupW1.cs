/*
 * Collects a world 1 sparkly only once across sessions. When the player touches it, it saves its
 * key and hides itself. It then adds one to W1Sparkly, plays a sound and shows the UI for five
 * seconds before destroying itself.
 */
using System.Collections;
using UnityEngine;

public class sparklypickupW1 : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Animator sparklyUI;
    public Renderer rend;
    public Renderer SparklyEffect;
    private string sparklyID;

    void Start()
    {
        // The key depends on the object's name, so two sparklies with the same name share one
        // saved state.
        sparklyID = "W1_Sparkly_" + gameObject.name;

        if (PlayerPrefs.GetInt(sparklyID, 0) == 1)
        {
            gameObject.SetActive(false);
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Unique memory tag saved here
            PlayerPrefs.SetInt(sparklyID, 1);
            PlayerPrefs.Save();

            rend.enabled = false;
            SparklyEffect.enabled = false;
            // Turning the collider off stops a second touch from counting again while Pickup is
            // still waiting.
            gameObject.GetComponent<BoxCollider>().enabled = false;

            StartCoroutine(Pickup());
        }
    }

    IEnumerator Pickup()
    {
        FindObjectOfType<gamemanager>().W1AddSparkly(1);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();

        sparklyUI.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5);
        sparklyUI.SetBool("FadeIn", false);
        // The object is destroyed only after the UI flag clears, because the coroutine runs on
        // this object.
        Destroy(gameObject);
    }
}
