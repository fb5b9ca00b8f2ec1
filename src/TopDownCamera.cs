/*
 * Keeps this camera above its target at a fixed height, looking straight down and following the
 * target's x and z. When no target is assigned, Start falls back to the first Player-tagged
 * object. LateUpdate runs after every Update in the frame and moves the camera toward the target's
 * latest position.
 */
using UnityEngine;

public class TopDownCamera : MonoBehaviour
{
    public Transform target;

    [Header("Camera Height")]
    public float height = 20f;

    [Header("Follow")]
    public bool smoothFollow = true;
    public float smoothSpeed = 10f;

    void Start()
    {
        // Only try to grab the Player if you didn't assign one in the Inspector
        if (target == null)
        {
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
            {
                target = playerObj.transform;
            }
            else
            {
                Debug.LogError("TopDownCamera: Could not find Player.");
            }
        }

        // Camera should look straight down (90 on X axis)
        transform.rotation = Quaternion.Euler(90f, 0f, 0f);
    }

    void LateUpdate()
    {
        // With no target assigned or found, the camera stays where it is.
        if (target == null) return;

        Vector3 desiredPosition = new Vector3(
            target.position.x,
            target.position.y + height,
            target.position.z
        );

        if (smoothFollow)
        {
            // Lerp covers a fixed share of the remaining gap each frame. With smoothSpeed 10 and a
            // 0.02 s frame, t is 0.2, so a 10-unit lag shrinks to 8; a t of 1 or more snaps the
            // camera straight to the desired position.
            transform.position =
                Vector3.Lerp(transform.position, desiredPosition, smoothSpeed * Time.deltaTime);
        }
        else
        {
            transform.position = desiredPosition;
        }
    }
}
