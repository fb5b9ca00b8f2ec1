/*
 * Orbits cam around target from mouse motion alone. Each frame it places the camera on the target,
 * turns it by the viewport change, then backs it off distanceToTarget along its facing.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{

    [SerializeField]
    private Camera cam;
    [SerializeField]
    private Transform target;
    [SerializeField]
    private float distanceToTarget = 10;
    private Vector3 previousPosition;

    // Update is called once per frame
    void Update()
    { 
        Vector3 newPosition = cam.ScreenToViewportPoint(Input.mousePosition);
        Vector3 direction = previousPosition - newPosition;
        // Viewport x runs 0 to 1, so moving the mouse right by half the screen (0.5) gives
        // -(-0.5)*180 = 90 degrees.
        float rotationAroundYAxis = -direction.x * 180; // camera moves horizontally
        float rotationAroundXAxis = direction.y * 180; // camera moves vertically

        cam.transform.position = target.position;

        cam.transform.Rotate(new Vector3(1,0,0), rotationAroundXAxis);
        cam.transform.Rotate(new Vector3(0,1,0), rotationAroundYAxis, Space.World);
        cam.transform.Translate(new Vector3(0,0, -distanceToTarget));

        previousPosition = newPosition;
    }
}
