/*
 * A single-use pickup that raises the player's maximum health by one, calls Heal(9), reports a
 * bowl to the game manager, hides its renderer, spawns an effect and shows a dialog box for six
 * seconds. It writes nothing to PlayerPrefs, so it is available again whenever the scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IncreaseHealthKP : MonoBehaviour

{
    GameObject Player;
    public AudioClip sfx;
	public GameObject pickupEffect;

    public Renderer rendererforBowl;

	public GameObject dialogBox;

    void Start()

    { Player = GameObject.Find("Kitty Controller");
    }

    bool once = true;

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player" && once == true)
        {
            once = false;

            // When no clip is assigned, only the sound is skipped; the rest of the pickup still
            // runs.
            if(sfx != null)
			{
                GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
                GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
            }
             


            Player.GetComponent<Health>().healthMax++;
			Player.GetComponent<Health>().Heal(9);

			FindObjectOfType<gamemanager>().AddBowl(1);

			rendererforBowl.enabled = false;

			Instantiate(pickupEffect, transform.position, transform.rotation);

			StartCoroutine(End());
		}


    }

	IEnumerator End()

	{
       dialogBox.SetActive(true);
		yield return new WaitForSeconds(6f);
        dialogBox.SetActive(false);
    }
}
