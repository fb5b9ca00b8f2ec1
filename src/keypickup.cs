/*
 * Key pickup saved per object name in PlayerPrefs under a W5_Key_ prefix. Start deactivates it if
 * already taken. Touching it saves the flag, hides the renderer and collider, then End plays the
 * sound, passes value to the manager's AddKey, spawns an effect and shows the key UI for five
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class keypickup : MonoBehaviour
{
    public int value;
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;

    public Animator keyUI;
    private string keyID;

    void Start()
    {
        keyID = "W5_Key_" + gameObject.name;

        if (PlayerPrefs.GetInt(keyID, 0) == 1)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt(keyID, 1);
            PlayerPrefs.Save();

            // Hidden rather than deactivated so the End coroutine keeps running after the pickup.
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

        FindObjectOfType<gamemanager>().AddKey(value);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        keyUI.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5f);
        keyUI.SetBool("FadeIn", false);
        yield return new WaitForSeconds(2f);
    }
}
