/*
 * Moves a box back to teleportTarget's position when the player belly-flops onto this trigger,
 * shown through the second camera with delays taken from the two time fields. No state is saved,
 * so this can repeat on every qualifying entry.
 */
using System.Collections;
using UnityEngine;

public class ResetBox : MonoBehaviour
{
    public Transform teleportTarget;
    public GameObject boxtoReset;
    public GameObject cameraOne;
    public GameObject cameraTwo;
    public int beforeAniTime;
    public int afterAniTime;
    public AudioSource audioSource;
    public AudioClip createBox;

    public Animator KittyAnimator;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && KittyAnimator.GetBool("BellyFlop"))
        {
            StartCoroutine(CreateBox());
        }
    }

    IEnumerator CreateBox()
    {
        cameraOne.SetActive(false);
        cameraTwo.SetActive(true);
        yield return new WaitForSeconds(beforeAniTime);
        audioSource.PlayOneShot(createBox, 1.0f);
        // Only the position is set; the box's rotation is left unchanged.
        boxtoReset.transform.position = teleportTarget.position;
        yield return new WaitForSeconds(afterAniTime);
        cameraOne.SetActive(true);
        cameraTwo.SetActive(false);
    }
}
