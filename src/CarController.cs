using UnityEngine;

/// <summary>
/// Drives the car from either the joystick axes or the arrow-key axes. It loops the engine clip
/// only while there is vertical input.
/// </summary>
public class CarController : MonoBehaviour
{

    public float speed = 12f;
    public float rotationSpeed = 100f;
    public gamemanager gm;
    public AudioClip sfx;
    private AudioSource audioSource;
    private bool isPlayingSFX = false;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // Marks the player as in the car. HandleSound plays the engine clip only while inCar is 1.
        gm.inCar = 1;
    }

    void Update()
    {
        HandleInput();
        HandleSound();
    }

    void HandleInput()
    {
        // Joystick
        float horizontalInputJoystick = Input.GetAxis("Horizontal");
        float verticalInputJoystick = Input.GetAxis("Vertical");

        // Arrow keys
        float horizontalInputArrowKeys = Input.GetAxis("HorizontalC");
        float verticalInputArrowKeys = Input.GetAxis("VerticalC");

        // Prioritize one of the inputs
        // If one is being used, value of the other will be zero so it can't be used for driving

        float horizontalInput = Mathf.Abs(horizontalInputJoystick) > Mathf.Abs(horizontalInputArrowKeys) ? horizontalInputJoystick : horizontalInputArrowKeys;
        float verticalInput = Mathf.Abs(verticalInputJoystick) > Mathf.Abs(verticalInputArrowKeys) ? verticalInputJoystick : verticalInputArrowKeys;

        // transform.forward is already a world direction, so the Translate below must use
        // Space.World or the car would move along a doubly rotated axis.
        Vector3 movement = transform.forward * verticalInput * speed * Time.deltaTime;

        // = same as transform.position + movement.
        // Moves transform with specified vector.
        transform.Translate(movement, Space.World);

        // Turning uses rotationSpeed, not speed, so the car can still turn while a CarObstacle has
        // set speed to 0.
        float rotation = horizontalInput * rotationSpeed * Time.deltaTime;

        // * Time.deltaTime; = Rotational movement will framerate-independent.
        transform.Rotate(0f, rotation, 0f);
    }


    void HandleSound()
    {
        // Joystick
        float verticalInputJoystick = Input.GetAxis("Vertical");

        // Arrow keys
        float verticalInputArrowKeys = Input.GetAxis("VerticalC");

        // Check for vertical input (up/down movement)
        bool isMoving = Mathf.Abs(verticalInputJoystick) > 0.1f || Mathf.Abs(verticalInputArrowKeys) > 0.1f;

        // Check if no input is detected
        bool isZero = Mathf.Abs(verticalInputJoystick) < 0.1f && Mathf.Abs(verticalInputArrowKeys) < 0.1f;

        // Play or stop
        if (isMoving && gm.inCar == 1 && sfx != null && !isPlayingSFX)
        {
            // isPlayingSFX stops Play being called every frame, which would restart the clip from
            // the beginning.
            audioSource.clip = sfx;
            audioSource.Play();
            isPlayingSFX = true;
        }
        if (isZero && sfx != null && isPlayingSFX)
        {
            audioSource.Stop();
            isPlayingSFX = false;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Stops the player from being able to drive into snails
        if (collision.gameObject.CompareTag("CarObstacle"))
        {
            // This stops both forward and backward movement until OnCollisionExit or another
            // collision sets speed back.
            speed = 0f;
        }
        else
        {
            // Any other collision sets speed to 12, not to the value set in the Inspector.
            speed = 12f;
        }


    }

        void OnCollisionExit(Collision collision)
    {
        // Restores the players backwards mvoement when they are no longer in contact with a snail
        if (collision.gameObject.CompareTag("CarObstacle"))
        {
            speed = 12f;
        }
    }
}
