/*
 * Collects a world 1 secret once across sessions. If the secret's key was saved in an earlier run,
 * Start hides it along with its ball. On the first touch by the player it saves the key, removes
 * the ball and runs End, which plays the sound, adds one to secret 1 and shows the UI for six
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class secret1pickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Animator UIAnim;
    public GameObject MainBall;

    private string secretID;

    void Start()
    {
        // The key is built from the object's name, so copies placed in the level need different
        // names to be tracked apart.
        secretID = "W1_Secret1_" + gameObject.name;

        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            gameObject.SetActive(false);

            if (MainBall != null)
            {
                MainBall.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt(secretID, 1);
            PlayerPrefs.Save();

            // Disables the main 3D trigger box and main object safely
            gameObject.GetComponent<BoxCollider>().enabled = false;

            if (MainBall != null)
            {
                Destroy(MainBall);
            }

            // The collider is already turned off at this point, so End runs only once per pickup.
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

        FindObjectOfType<gamemanager>().AddSecret1(1);

        UIAnim.SetBool("FadeIn", true);
        Instantiate(pickupEffect, transform.position, transform.rotation);

        // Six seconds pass before the UI fade-in flag is cleared.
        yield return new WaitForSeconds(6);
        UIAnim.SetBool("FadeIn", false);
    }
}
