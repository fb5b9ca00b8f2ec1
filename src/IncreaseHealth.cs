/*
 * A one-time health pickup: touching it raises the player's maximum health, calls Heal(9), reports
 * a bowl to the game manager, plays a sound, spawns an effect and fades in a health UI for five
 * seconds. A flag saved in PlayerPrefs under a key built from the object's name keeps the bowl
 * hidden on later loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IncreaseHealth : MonoBehaviour

{
    GameObject Player;
    public AudioClip sfx;
	public GameObject pickupEffect;

    public Renderer rendererforBowl;

	public Animator HealthUI;

	private string bowlID;

    void Start()

    { Player = GameObject.Find("Kitty Controller");

		// Bowls that share a GameObject name also share this key, so collecting one of them hides
		// all of them on later loads.
		bowlID = "H_Bowl_" + gameObject.name;

		// Check if this bowl has already been collected
		if (PlayerPrefs.GetInt(bowlID, 0) == 1)
		{
			gameObject.SetActive(false);
		}
	}


	bool once = true;

    void OnTriggerEnter(Collider other)
    {


        if (other.CompareTag("Player") && once == true)
        {
            once = false;

			// mark this bowl as collected
			PlayerPrefs.SetInt(bowlID, 1);
            PlayerPrefs.Save();


			GetComponent<Collider>().enabled = false;

            AudioSource audioSource = GameObject.Find("Sound Handler").GetComponent<AudioSource>();
            audioSource.clip = sfx;
            audioSource.Play();


			gamemanager _gamemanager = FindObjectOfType<gamemanager>();
            // The maximum rises by 2 when hubs5pickedup is 1 and by 1 otherwise.
            if(_gamemanager.hubs5pickedup == 1)
            {
                Player.GetComponent<Health>().healthMax += 2;
                Player.GetComponent<Health>().Heal(9);
            }
            else
            {
                Player.GetComponent<Health>().healthMax++;
                Player.GetComponent<Health>().Heal(9);
            }
           

			_gamemanager.AddBowl(1);

            // Only the renderer is hidden, not the object. Deactivating the object would stop the
            // ShowUI coroutine before the UI fades back out.
            rendererforBowl.enabled = false;

			Instantiate(pickupEffect, transform.position, transform.rotation);
			Debug.Log($"Pickup effect instantiated at {transform.position}");
			StartCoroutine(ShowUI());

		}
	}

    IEnumerator ShowUI()
	{
		HealthUI.SetBool("FadeIn", true);
		yield return new WaitForSeconds(5f);
		HealthUI.SetBool("FadeIn", false);
	}
    
}
