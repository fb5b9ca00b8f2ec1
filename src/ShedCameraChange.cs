/*
 * While a Player-tagged collider is inside this trigger, ShedCamera replaces WorldCamera1, and the
 * collider's Movement, if it has one, switches to top-down movement; leaving undoes both.
 */
using UnityEngine;

public class ShedCameraChange : MonoBehaviour
{
    public GameObject WorldCamera1, ShedCamera;
    private void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("Player")) return;

        ShedCamera.SetActive(true);
        WorldCamera1.SetActive(false);

        // GetComponent looks only on the entering collider's own object, so a Movement on a parent
        // object is not found and is left unchanged.
        Movement controller = other.GetComponent<Movement>();
        if (controller != null)
        {
            controller.useTopDownMovement = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (!other.CompareTag("Player")) return;

        ShedCamera.SetActive(false);
        WorldCamera1.SetActive(true);

        Movement controller = other.GetComponent<Movement>();
        if (controller != null)
        {
            controller.useTopDownMovement = false;
        }
    }
}
