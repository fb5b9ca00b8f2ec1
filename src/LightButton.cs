/*
 * A floor switch that runs when a player-tagged collider touches it while KittyAnimator's
 * BellyFlop bool is true and its saved flag is still 0. It cuts to the second camera, lights nine
 * objects after two seconds, plays a sound, records the flag through LevelStateManager, and
 * restores the first camera two seconds later. On load, a saved flag of 1 lights the objects at
 * once and blocks the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

public class LightButton : MonoBehaviour
{
    public GameObject light0;
    public GameObject light1;
    public GameObject light2;
    public GameObject light3;
    public GameObject light4;
    public GameObject light5;
    public GameObject light6;
    public GameObject light7;
    public GameObject light8;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public Animator KittyAnimator;
    public AudioClip sfx;

    public LevelStateManager.LevelState state;
    private LevelStateManager levelStateManager;

    private void Awake()
    {
        levelStateManager = FindObjectOfType<LevelStateManager>();
        // With no manager in the scene nothing is restored, and the trigger check below treats the
        // switch as always available.
        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
            light0.SetActive(true);
            light1.SetActive(true);
            light2.SetActive(true);
            light3.SetActive(true);
            light4.SetActive(true);
            light5.SetActive(true);
            light6.SetActive(true);
            light7.SetActive(true);
            light8.SetActive(true);
            once = false;
        }
    }

	/// <summary>
	/// This field only limits the sound to a single play per instance. Blocking new sequences is
	/// left to the saved flag, which is set partway through the coroutine.
	/// </summary>
	bool once = true;

    void OnTriggerEnter(Collider other)

    {
        // All three conditions must hold at the moment of contact: the player tag, BellyFlop true,
        // and the flag not yet saved (or no manager present).
        if (other.CompareTag("Player") && KittyAnimator.GetBool("BellyFlop") == true && (levelStateManager == null || levelStateManager.GetState(state) == 0))
        {

			StartCoroutine(LightYellow());

		}
    }
 

    IEnumerator LightYellow()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);

		yield return new WaitForSeconds(2f);


		light0.SetActive(true);
        light1.SetActive(true);
        light2.SetActive(true);
        light3.SetActive(true);
        light4.SetActive(true);
        light5.SetActive(true);
        light6.SetActive(true);
        light7.SetActive(true);
        light8.SetActive(true);

			if (once == true)
			{
				once = false;
				//play sound
                GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
                GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
			}

            // SetState saves immediately, so a later load of this scene restores the lit state
            // through Awake.
            if (levelStateManager != null) levelStateManager.SetState(state);

        yield return new WaitForSeconds(2);

        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
	}
}
