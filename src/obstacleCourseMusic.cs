/*
 * Swaps background music while the player is inside this trigger: entering turns off the fire
 * audio object and turns on the obstacle course one, and leaving reverses it.
 */
using UnityEngine;

public class obstacleCourseMusic : MonoBehaviour
{
    public GameObject AudioFire;
    public GameObject AudioObstacleCourse;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            AudioFire.SetActive(false);
            AudioObstacleCourse.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            AudioObstacleCourse.SetActive(false);
            AudioFire.SetActive(true);
        }
    }
}
