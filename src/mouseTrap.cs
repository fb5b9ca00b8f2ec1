using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mouseTrap : MonoBehaviour
{
    public int damage;
    public AudioSource audioSource;

    public AudioClip trap;

    /// <summary>
    /// Any collider triggers this, with no tag check. One without Health, such as a crate, takes
    /// no damage but still springs the trap.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Health>() != null)
        {
            other.GetComponent<Health>().Damage(damage);
        }

        audioSource.PlayOneShot(trap, 1f);
        StartCoroutine("destroyObject");
    }

    IEnumerator destroyObject()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }

}
