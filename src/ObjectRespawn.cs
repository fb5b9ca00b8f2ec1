/*
 * Puts this object back at StartPoint whenever it touches a trigger tagged ReSBalls.
 */
using UnityEngine;

public class ObjectRespawn : MonoBehaviour
{
    public Vector3 StartPoint;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("ReSBalls"))
        {
            transform.position = StartPoint;
        }
    }
}
