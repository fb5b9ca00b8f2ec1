/*
 * One-time pickup whose collected state is kept in PlayerPrefs. Start hides it along with its
 * catnip and glass objects if the flag is already saved. Touching it saves the flag, destroys
 * those objects and runs End, which plays the sound through the "Sound Handler" object, calls the
 * manager's AddSecret5 with 1, spawns an effect and holds the UI fade-in for six seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class catnippickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public GameObject catnipGlass;
    public GameObject catnipObject;
    public Animator UIAnim;
    private string secretID;

    /// <summary>
    /// The save key joins a fixed prefix to the object's name, so two pickups with the same name
    /// share one flag and collecting either hides both on the next load.
    /// </summary>
    void Start()
    {
        // Unique id for playerpref save
        secretID = "W5_Secret5_" + gameObject.name;

        // Pickup is already be collected
        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            // Pickup is deactivated after collecting
            gameObject.SetActive(false);

            // Catnip deactivated after collecting
            if (catnipObject != null)
            {
                catnipObject.SetActive(false);
            }

            // Catnip glass deactivated after collecting
            if (catnipGlass != null)
            {
                catnipGlass.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Save state
            PlayerPrefs.SetInt(secretID, 1);
            PlayerPrefs.Save();

            //deactivate objects
            if (catnipObject != null)
            {
                Destroy(catnipObject);
            }

            if (catnipGlass != null)
            {
                Destroy(catnipGlass);
            }

            // Only the collider is switched off; the object stays active so End can finish, since
            // Unity stops a coroutine when its GameObject is deactivated.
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

        FindObjectOfType<gamemanager>().AddSecret5(1);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        UIAnim.SetBool("FadeIn", true);
        yield return new WaitForSeconds(6f);
        UIAnim.SetBool("FadeIn", false);
    }
 }
