/*
 * Activates a hidden box when the player belly-flops onto this trigger, shown through the second
 * camera with delays of beforeAniTime and afterAniTime seconds. It saves that fact in
 * LevelStateManager. Awake activates the box straight away when the saved state is already 1.
 */
using System.Collections;
using UnityEngine;

public class PlatformAppera : MonoBehaviour
{
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public int beforeAniTime;
    public int afterAniTime;
    public GameObject Box;
    public AudioSource audioSource;
    public AudioClip Pop;

    public Animator KittyAnimator;

    // De state die deze knop beschrijft
    public LevelStateManager.LevelState state;
    private LevelStateManager levelStateManager;

    void Awake()
    {
        // We zoeken deze tijdens starten
        levelStateManager = FindObjectOfType<LevelStateManager>();

        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
            Box.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Fires only while the saved state is 0, or on every qualifying entry when no
        // LevelStateManager exists.
        if (other.CompareTag("Player") && KittyAnimator.GetBool("BellyFlop") && (levelStateManager == null || levelStateManager.GetState(state) == 0))
        {
            StartCoroutine(Appear());
        }
    }

    IEnumerator Appear()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(beforeAniTime);
        audioSource.PlayOneShot(Pop, 1.0f);
        // The box stays active, and saving the state right after lets Awake restore it on reload.
        Box.SetActive(true);

        // De state opslaan
        if (levelStateManager != null) levelStateManager.SetState(state);

        yield return new WaitForSeconds(afterAniTime);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }
}
