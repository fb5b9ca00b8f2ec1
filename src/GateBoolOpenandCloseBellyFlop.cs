/*
 * Opens a gate when the player enters the trigger while the cat's animator has BellyFlop set, and
 * shows the opening through the second camera. The coroutine waits beforeAniTime seconds and plays
 * the optional sound on the shared "Sound Handler" source. It then sets IsOpen, saves the level
 * state, and waits afterAniTime seconds before switching back to the first camera. Awake reopens a
 * gate whose state was already saved as 1.
 */
using System.Collections;
using UnityEngine;

public class GateBoolOpenandCloseBellyFlop : MonoBehaviour
{
    public Animator objectAni;

    public GameObject cameraOne;
    public GameObject cameraTwo;

    public int beforeAniTime;
    public int afterAniTime;
    public AudioClip sfx;

    /// <summary>
    /// Blocks new triggers while the coroutine runs and is cleared only at its very end.
    /// </summary>
    private bool currentlyAnimating;

    public Animator KittyAnimator;

    // --- state-terug ---
    public LevelStateManager.LevelState state;
    private LevelStateManager levelStateManager;

    private void Awake()
    {
        levelStateManager = FindObjectOfType<LevelStateManager>();

        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
            objectAni.SetBool("IsOpen", true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Once the state is saved as 1 the gate never opens again. Without a LevelStateManager,
        // only currentlyAnimating limits repeats.
        if (other.CompareTag("Player") && !currentlyAnimating
            && KittyAnimator.GetBool("BellyFlop")
            && (levelStateManager == null || levelStateManager.GetState(state) == 0))
        {
            currentlyAnimating = true;
            StartCoroutine(Open());
        }
    }

    IEnumerator Open()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(beforeAniTime);

        if (sfx != null)
        {
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }
        objectAni.SetBool("IsOpen", true);

        if (levelStateManager != null) levelStateManager.SetState(state);

        yield return new WaitForSeconds(afterAniTime);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
        currentlyAnimating = false;
    }
}
