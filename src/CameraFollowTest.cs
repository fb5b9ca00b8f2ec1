using UnityEngine;

/// <summary>
/// Orbiting follow camera. It eases toward target plus offset, aims at the target, then swings
/// around it by the clamped horizontal-axis angle.
/// </summary>
public class CameraFollowTest : MonoBehaviour {

    public Transform target;
    public Vector3 offset;
    public float smoothing = 5f; 
    public float rotationSpeed = 5f;
    public float minAngle = -20f;
    public float maxAngle = 80f;

    private float currentAngle;
    private Vector3 followPosition;

    void Start() {
        followPosition = transform.position;
    }

    void LateUpdate() {
        // Position
        Vector3 targetPosition = target.position + offset;
        // The step scales with frame time. With smoothing 5 at 60 fps, t is about 0.08, so the
        // camera closes 8% of the remaining gap each frame. It eases from the unswung position, so
        // the swing below is applied once and does not add up frame after frame.
        followPosition = Vector3.Lerp(followPosition, targetPosition, smoothing * Time.deltaTime);
        transform.position = followPosition;

        // Looks at the target
        transform.LookAt(target);

        // Handle rotation with smoothing and angle constraints
        float horizontalInput = Input.GetAxis("Horizontal"); 

        currentAngle += horizontalInput * rotationSpeed;

        currentAngle = Mathf.Clamp(currentAngle, minAngle, maxAngle);

        transform.RotateAround(target.position, Vector3.up, currentAngle);
    }

}
