/*
 * Opens a gate animation once, when the player belly-flops inside the trigger, and records this in
 * a LevelStateManager so that a gate opened earlier starts open. Awake reads this gate's saved
 * state, and the trigger starts Open only while that state is 0 or there is no manager. Open cuts
 * to cameraTwo and waits beforeAniTime seconds, then plays sfx on the Sound Handler source and
 * sets IsOpen. It saves the state, waits afterAniTime seconds and returns to cameraOne.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GateBoolOpen : MonoBehaviour
{
    public Animator objectAni;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public int beforeAniTime;
    public int afterAniTime;
    public AudioClip sfx;
    public Animator KittyAnimator;
    public LevelStateManager.LevelState state;
    private LevelStateManager levelStateManager;
    private bool once = true;

    void Awake()
    {
        levelStateManager = FindObjectOfType<LevelStateManager>();
        // State 1 means the gate was opened before, so it opens here with no camera cut or sound,
        // and clearing once also stops sfx from playing later.
        if (levelStateManager != null && levelStateManager.GetState(state) == 1)
        {
                objectAni.SetBool("IsOpen", true);   
                once = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && KittyAnimator.GetBool("BellyFlop") && (levelStateManager == null || levelStateManager.GetState(state) == 0))
        {
            StartCoroutine (Open());
        } 
    }

    private IEnumerator Open()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(beforeAniTime);
        if (sfx != null && once == true)
        {
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
            once = false;
        }
        objectAni.SetBool("IsOpen", true);
        if (levelStateManager != null) levelStateManager.SetState(state);
        yield return new WaitForSeconds(afterAniTime);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }
}
