/*
 * Implements a collect-once pickup that, besides crediting a hub secret 5, doubles the player's
 * maximum and current health. The PlayerPrefs flag keyed by the object's name hides it again in
 * later sessions. OnTriggerEnter saves the flag, hides the three renderers and the collider, and
 * starts End for the reward and the ten-second UI notice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hubsecret5pickup : MonoBehaviour
{
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;
    public Renderer rend2;
    public Renderer rend3;
    public Animator s5notice;
    public Animator UIAnim;

    private string secretID;

    private void Start()
    {
        secretID = "H_Secret5_" + gameObject.name;

        if (PlayerPrefs.GetInt(secretID, 0) == 1)
        {
            rend.enabled = false;
            rend2.enabled = false;
            rend3.enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.SetInt(secretID, 1);
            PlayerPrefs.Save();

            rend.enabled = false;
            rend2.enabled = false;
            rend3.enabled = false;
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

        FindObjectOfType<gamemanager>().AddHubSecret5(1);

        // Without a Health in the scene, the secret still counts but grants no health.
        Health player = FindObjectOfType<Health>();
        if (player != null)
        {
            // Both values are doubled so the ratio is kept: 3 of 4 health becomes 6 of 8, and
            // VisualUpdate then redraws it. The doubling happens only at pickup; Start does not
            // reapply it for a saved flag.
            player.healthMax *= 2;
            player.currentHealth *= 2;
            player.VisualUpdate();
        }

        UIAnim.SetBool("FadeIn", true);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        yield return new WaitForSeconds(10);
        UIAnim.SetBool("FadeIn", false);
    }
}
