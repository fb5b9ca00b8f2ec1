/*
 * On the first entry by a Player-tagged collider, sets the Fly bool on the Pidgeon Animator and
 * plays the flap clip; Once makes every later entry do nothing.
 */
using UnityEngine;

public class PidgeonFly : MonoBehaviour {

    public Animator Pidgeon;
    private bool Once = true;
    public AudioSource audioSource;
    public AudioClip PidgeonFlap;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && Once == true)
        {
            Once = false;
            Pidgeon.SetBool("Fly", true);
            audioSource.PlayOneShot(PidgeonFlap, 1.0f);
        }
    }
    
}
