/*
 * Drops the icicle once: the first Player-tagged collider to enter sets the Fall animator bool and
 * plays the fall clip.
 */
using UnityEngine;

public class IcicleFall : MonoBehaviour
{
   
    public Animator Icicle;
    public AudioClip icicleFall;
    private AudioSource audioSource;
    private bool hasFallen;
    
    // Start is called before the first frame update
    void Start()
    {
        // PlayOneShot below needs an AudioSource on this GameObject.
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !hasFallen)
        {
         hasFallen = true;
         Icicle.SetBool("Fall", true);
         audioSource.PlayOneShot(icicleFall, 1.0f);
        
        }
    }
}
