/*
 * A saved secret-four collectible built from six renderers. Once collected it stays hidden on
 * later loads, and collecting it hides all six renderers, calls gamemanager.AddSecret4, plays its
 * sound and effect and fades the UI in for five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class laserpickup : MonoBehaviour
{
    public int value;
    public AudioClip sfx;
    public GameObject pickupEffect;
    public GameObject dialogBox;
    public Text dialogText;
    public string dialog;
    public Renderer rend, rend2, rend3, rend4, rend5, rend6;

    public Animator UIAnim;

    private string secretID;

    // Start is called before the first frame update
    void Start()
    {
        // The saved key is built from the object name alone, so renaming the object in the scene
        // forgets an earlier collection.
        secretID = "W4_Secret4_" + this.gameObject.name;

        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            this.gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Saving before the effects run means the flag persists even if the scene unloads
            // during the five-second UI fade.
            PlayerPrefs.SetInt(secretID, 1);
            PlayerPrefs.Save();

            rend.enabled = false;
            rend2.enabled = false;
            rend3.enabled = false;
            rend4.enabled = false;
            rend5.enabled = false;
            rend6.enabled = false;
            this.gameObject.GetComponent<BoxCollider>().enabled = false;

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

        FindObjectOfType<gamemanager>().AddSecret4(value);
        Instantiate(pickupEffect, transform.position, transform.rotation);

        UIAnim.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5f);
        UIAnim.SetBool("FadeIn", false);
        yield return new WaitForSeconds(2f);

    }
}
