/*
 * Activates a pair of teleport pads the first time the player steps on this one. Both pads get the
 * Activated material, a sound plays, and a short cutscene shows the second camera for two seconds.
 * The result is then stored through LevelStateManager under state. Awake reads that stored value
 * and shows the pads as already active when it is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class teleportPadActivate : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip PadActivate;
    public Material Activated;
    public GameObject CurrentPad;
    public GameObject OtherPad;
    /// <summary>
    /// Guards the cutscene from the start; teleportPadActive is the public flag and is set only
    /// after the cutscene ends.
    /// </summary>
    int activated;
    public int teleportPadActive;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public LevelStateManager.LevelState state;
    private LevelStateManager levelStateManager;

    void Awake()
    {
        levelStateManager = FindObjectOfType<LevelStateManager>();

        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
            CurrentPad.GetComponent<MeshRenderer>().material = Activated;
            OtherPad.GetComponent<MeshRenderer>().material = Activated;

            teleportPadActive = 1;
            activated = 1;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(Activate());
        }
    }

    IEnumerator Activate()
    {
        if (activated == 0)
        {
            // Set first so re-entering during the cutscene doesn't start it again.
            activated = 1;
            CurrentPad.GetComponent<MeshRenderer>().material = Activated;
            OtherPad.GetComponent<MeshRenderer>().material = Activated;
            audioSource.PlayOneShot(PadActivate, 1f);
            yield return new WaitForSeconds(0.5f);
            cameraTwo.SetActive(true);
            cameraOne.SetActive(false);
            yield return new WaitForSeconds(2f);
            cameraTwo.SetActive(false);
            cameraOne.SetActive(true);

            teleportPadActive = 1;

            // Without a LevelStateManager in the scene the pads still activate, but nothing is
            // recorded, so they start inactive on the next load.
            if (levelStateManager != null)
            {
                levelStateManager.SetState(state);
            }
        }
    }
}
