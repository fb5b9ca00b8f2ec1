/*
 * Sets the Animator's "Pushing" flag while a Crate-tagged collider is inside this trigger, and
 * clears it when that collider leaves.
 */
using UnityEngine;

public class pushCollide : MonoBehaviour
{
    public GameObject pushCollider;
    public Animator push;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Crate"))
        {
            push.SetBool("Pushing", true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Crate"))
        {
            push.SetBool("Pushing", false);
        }
    }
}
