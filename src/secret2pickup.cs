using System.Collections;
using UnityEngine;

public class secret2pickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;
    public Animator UIAnim;
    /// <summary>
    /// Guards against repeat triggers, because the collider stays enabled after pickup.
    /// </summary>
    private bool once = true;

    private string secretID; // Unique memory tag

    void Start()
    {
        // Build the tag using your existing World and Object names
        secretID = "W2_Secret2_" + gameObject.name;

        // Check if we already grabbed this secret in a past session
        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            // The key uses the object's name, so secret2 pickups in W2 need unique names or
            // collecting one hides the others.
            gameObject.SetActive(false);
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && once)
        {
            StartCoroutine(End());
        }
    }

    IEnumerator End()
    {
        once = false;

        // Save custom memory tag
        PlayerPrefs.SetInt(secretID, 1);
        PlayerPrefs.Save();

        // Only the renderer hides. The object stays active so this coroutine can finish its
        // five-second fade.
        rend.enabled = false;
        FindObjectOfType<gamemanager>().AddSecret2(1);

        Instantiate(pickupEffect, transform.position, transform.rotation);
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();

        UIAnim.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5);
        UIAnim.SetBool("FadeIn", false);
    }
}
