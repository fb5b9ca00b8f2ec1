/*
 * Opens three locks in order as the manager's key count rises, then a gate. Update compares
 * currentKey with nextLock, the number of the next lock, and starts the matching coroutine. Each
 * coroutine switches to the second camera, plays its lock's unlock animation and the shared sound
 * through the "Sound Handler" object, then switches back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class keyCollider : MonoBehaviour
{
    public Animator LockAni1;
    public Animator LockAni2;
    public Animator LockAni3;
    public gamemanager gm;
    /// <summary>
    /// Runs from 1 to 4; at 4 every lock has started opening and Update starts nothing more.
    /// </summary>
    int nextLock = 1;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public AudioClip sfx;
    public Animator gate;

    void Start()
    {
        gm = FindObjectOfType<gamemanager>();

    }
    // Update is called once per frame
    void Update()
    {
        // Checked every frame. If the key count reaches 3 in one frame, all three openings start
        // in that same frame, because each coroutine raises nextLock before its first yield.
        if (gm.currentKey >= 1 && nextLock == 1)
        {
            StartCoroutine(Open1());
        }

        if (gm.currentKey >= 2 && nextLock == 2)
        {
            StartCoroutine(Open2());
        }

        if (gm.currentKey >= 3 && nextLock == 3)
        {
            StartCoroutine(Open3());
        }
    }
    IEnumerator Open1()
    {
        // With one key held, the next frame sees nextLock at 2 and waits until currentKey reaches
        // 2. Timeline: camera switch at 1 s, unlock at 2 s, back to the first camera at 4 s.
        nextLock++;
        yield return new WaitForSeconds(1f);
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(1f);
        LockAni1.SetBool("Unlock", true);
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }

    IEnumerator Open2()
    {
        nextLock++;
        yield return new WaitForSeconds(1f);
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(1f);
        LockAni2.SetBool("Unlock", true);
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }

    /// <summary>
    /// Adds the gate: camera at 1 s, lock at 2 s, gate at 3 s, back at 5 s. If started in the same
    /// frame as the other two, the shared cameras switch together at 1 s, the first two switch back
    /// at 4 s, and this one sets them again at 5 s.
    /// </summary>
    IEnumerator Open3()
    {
        nextLock++;
        yield return new WaitForSeconds(1f);
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(1f);
        LockAni3.SetBool("Unlock", true);
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
        GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        gate.SetBool("IsOpen", true);
        yield return new WaitForSeconds(2f);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }
}
