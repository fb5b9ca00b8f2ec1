/*
 * Lights four objects when a player-tagged collider touches this trigger while KittyAnimator's
 * BellyFlop bool is true and the saved flag is still 0. It shows the change through a second
 * camera for four seconds and saves the flag through LevelStateManager. A saved flag of 1 relights
 * the objects in Awake and blocks further triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static LevelStateManager;

public class LightButtonColour : MonoBehaviour
{
    public GameObject light0;
    public GameObject light1;
    public GameObject light2;
    public GameObject light3;
    public AudioClip sfx;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public Animator KittyAnimator;
    
    public LevelStateManager.LevelState state;
    private LevelStateManager levelStateManager;

    private void Awake()
    {
        levelStateManager = FindObjectOfType<LevelStateManager>();
        // With no manager present nothing is restored here, and the trigger stays usable on every
        // contact.
        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
            light0.SetActive(true);
            light1.SetActive(true);
            light2.SetActive(true);
            light3.SetActive(true);
            once = false;
        }
    }

	bool once = true;

    void OnTriggerEnter(Collider other)

    {
        if (other.CompareTag("Player") && KittyAnimator.GetBool("BellyFlop") == true && (levelStateManager == null || levelStateManager.GetState(state) == 0))
        {
           StartCoroutine(Camera());

		}
    }

    /// <summary>
    /// A method named Camera hides the UnityEngine.Camera type inside this class, so any use of
    /// that type here needs its full name.
    /// </summary>
    IEnumerator Camera()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);

		yield return new WaitForSeconds(2f);

        // The sound plays two seconds in, just before the lights turn on; once limits it to a
        // single play per instance.
        if (once == true)
        {
            once = false;
            //play sound

            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }

        light0.SetActive(true);
        light1.SetActive(true);
        light2.SetActive(true);
        light3.SetActive(true);

        // The flag is saved only after the lights are on, so entering again during the first two
        // seconds still passes the trigger check.
        if (levelStateManager != null) levelStateManager.SetState(state);

        yield return new WaitForSeconds(2);

        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
	}
}
