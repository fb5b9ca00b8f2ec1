/*
 * Each frame, pins this object to the player's position plus the integer offset x, y, z.
 */
using UnityEngine;

public class ShedFollow : MonoBehaviour
{
    public Transform player;
    public int x,y,z;

    void Update()
    {
        transform.position = player.transform.position + new Vector3(x,y,z);
    }
}
