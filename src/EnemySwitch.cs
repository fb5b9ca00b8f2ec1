/*
 * Opens an ice door when an object tagged Enemy enters this trigger, plays a sound and shows the
 * scene through the second camera for five seconds. It also saves the level state so the door
 * stays open after a reload. Awake reads that saved state first. A value of 1 opens the door at
 * once and sets doorOpened, so the trigger never runs afterwards.
 */
using System.Collections;
using UnityEngine;

public class EnemySwitch : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip WellDone;
    public Animator IceDoor;

    public GameObject cameraOne;
    public GameObject cameraTwo;

    // om camera's om te wisselen hebben we audioluisteraars nodig.

    private AudioListener cameraOneAudioLis;
    private AudioListener cameraTwoAudioLis;

    /// <summary>
    /// Used as a 0/1 flag: the trigger fires only while it is 0.
    /// </summary>
    private int doorOpened;

    // --- state-terug ---
    public LevelStateManager.LevelState state;
    private LevelStateManager levelStateManager;

    private void Awake()
    {
        levelStateManager = FindObjectOfType<LevelStateManager>();

        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
            IceDoor.SetBool("Open", true);
            // Already opened in saved state, so doorOpened = 1 keeps the trigger from replaying
            // the cutaway.
            doorOpened = 1;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy") && doorOpened == 0)
        {
            StartCoroutine(OpenIceDoor());
        }
    }

    IEnumerator OpenIceDoor()
    {
        // Set before the first yield so that an enemy entering during the five-second wait cannot
        // start a second coroutine.
        doorOpened = 1;
        cameraTwo.SetActive(true);
        cameraOne.SetActive(false);
        audioSource.PlayOneShot(WellDone, 1.0f);
        IceDoor.SetBool("Open", true);

        if (levelStateManager != null)
        {
            levelStateManager.SetState(state);
        }

        yield return new WaitForSeconds(5);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }
}
