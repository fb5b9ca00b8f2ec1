/*
 * Handles a one-time yarn pickup that ends the level. A PlayerPrefs flag records collection, so on
 * later loads the object hides itself. On player contact it adds one yarn, spawns the pickup
 * effect, plays sfx, fades out and loads levelToLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RollCredits : MonoBehaviour
{
    public Animator CreditsImage;
    public string levelToLoad;
    private Animator BlackFade;
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Animator WoolUI;
    string yarnID;

    void Start()
    {
        // The key is built from the object's name, so two pickups with the same name share one
        // saved flag.
        yarnID = "WB_Yarn_" + gameObject.name;
        BlackFade = GameObject.FindGameObjectWithTag("BlackFade").GetComponent<Animator>();
        if (PlayerPrefs.GetInt(yarnID, 0) == 1)
            {
                gameObject.SetActive(false);
            }
    }

    void OnTriggerEnter(Collider other){
        if (other.CompareTag("Player")){
            PlayerPrefs.SetInt(yarnID, 1);
            PlayerPrefs.Save();
            StartCoroutine(CreditsRoll());
        }
    }

    IEnumerator CreditsRoll(){
        FindObjectOfType<gamemanager>().BAddYarn(1);
        Instantiate(pickupEffect, transform.position, transform.rotation);
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        if (BlackFade != null)
        {
            BlackFade.SetBool("UIFadeFull", true);
        }
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(levelToLoad);
    }
}
