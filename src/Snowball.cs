/*
 * When a Player-tagged collider enters, this sets the StartRoll animator bool, the same parameter
 * Avalanche sets back to false on collision, and turns on particle emission.
 */
using UnityEngine;

public class Snowball : MonoBehaviour
{
    [SerializeField] private Animator SnowballStart;
    public ParticleSystem ps1;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            SnowballStart.SetBool("StartRoll", true);
            ParticleSystem.EmissionModule em = ps1.emission;
            ps1 = GetComponent<ParticleSystem>();
            em.enabled = true;


        }
    }
    
}
