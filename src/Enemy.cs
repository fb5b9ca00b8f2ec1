using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Snail health. Reaching zero starts the death sequence.
/// </summary>
public class Enemy : MonoBehaviour
{
    public int Health = 1;
    public Animator animator;
    public GameObject gameObj;

    // Reduces health value
    public void TakeDamage(int damage)
    {
        // Health 1 with damage 1 gives 0, so a single hit kills at default values.
        Health -= damage;

        if(Health <= 0)
        {
            Die();
        }
    }

    void Die() {

        // Stops script so function no longer runs
        EnemyChase chaseScript = GetComponent<EnemyChase>();
        if (chaseScript != null)
        {
            chaseScript.enabled = false;
        }

        // Stops movement logic 
        UnityEngine.AI.NavMeshAgent agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        if (agent != null)
        {
            agent.enabled = false;
        }

        // Stops the enemy from damaging the player while playing death animation
        GetComponent<Collider>().enabled = false;

        animator.SetBool("IsDead", true);

        StartCoroutine(Disappear());
    }

    IEnumerator Disappear(){
        // Ten seconds leaves time for the death animation. gameObj is then hidden, and it may be a
        // different object from this one.
        yield return new WaitForSeconds(10);
        gameObj.SetActive(false);
    }
}
