/*
 * Chilli pickup saved per object name in PlayerPrefs. Start deactivates it if the flag is already
 * set. Touching it saves the flag, hides the renderer and collider, then End plays the sound,
 * passes value to the manager's AddChilli, spawns an effect and shows the chilli UI for five
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chillipickup : MonoBehaviour
{
    public int value;
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;

    public Animator chilliUI;
    private string chilliID;

    void Start()
    {
        chilliID = "W5_Chilli_" + gameObject.name;

        if (PlayerPrefs.GetInt(chilliID, 0) == 1)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt(chilliID, 1);
            PlayerPrefs.Save();

            // Hidden rather than deactivated, because a deactivated object stops its coroutines
            // and End would be cut short.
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

        FindObjectOfType<gamemanager>().AddChilli(value);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        chilliUI.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5f);
        chilliUI.SetBool("FadeIn", false);
        yield return new WaitForSeconds(2f);
    }
 }
