using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mouseTrap : MonoBehaviour
{
    public int damage;
    public AudioSource audioSource;

    public AudioClip trap;

    /// <summary>
    /// Any collider triggers this, with no tag check. One without Health makes the call throw
    /// before the sound plays.
    /// </summary>
    void OnTriggerEnter(Collider C)
    {
        int damageAmt = damage;
        C.GetComponent<Health>().Damage(damageAmt);

        audioSource.PlayOneShot(trap, 1f);
        StartCoroutine("destroyObject");
    }

    IEnumerator destroyObject()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

}
