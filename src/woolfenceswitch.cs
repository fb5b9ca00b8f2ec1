/*
 * Opens a fence once when the player enters this trigger while the kitty animator's BellyFlop flag
 * is set. It cuts to a second camera for five seconds and records the opening in the
 * LevelStateManager. Awake reads that record, so a fence opened earlier starts open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WoolFenceSwitch : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip WellDone;
    public Animator Fence;
    public GameObject cameraOne, cameraTwo;
    AudioListener cameraOneAudioLis, cameraTwoAudioLis;
    /// <summary>
    /// Holds 0 until the fence opens, then 1; OnTriggerEnter checks it before starting the opening.
    /// </summary>
    int fenceOpened;
    public Animator KittyAnimator;
    public LevelStateManager.LevelState state;

    private LevelStateManager levelStateManager;

    private void Awake()
    {
        levelStateManager = FindObjectOfType<LevelStateManager>();
        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
            Fence.SetBool("Open", true);
            fenceOpened = 1;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && KittyAnimator.GetBool("BellyFlop") && fenceOpened == 0)
        {
            StartCoroutine(OpenFence());
        }
    }

    IEnumerator OpenFence()
    {
        // Set first so a second flop during the five-second cutaway doesn't start it again.
        fenceOpened = 1;
        cameraTwo.SetActive(true);
        cameraOne.SetActive(false);
        audioSource.PlayOneShot(WellDone, 1f);
        Fence.SetBool("Open", true);

        // Without a LevelStateManager the fence still opens, but the opening is not recorded, so
        // it is closed again when the level reloads.
        if (levelStateManager != null)
        {
            levelStateManager.SetState(state);
        }

        yield return new WaitForSeconds(5);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }
}
