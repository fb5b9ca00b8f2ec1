using System.Collections;
using UnityEngine;

/// <summary>
/// The player's movement, on the Player. Running and the belly flop wait for gamemanager's
/// AbletoRun and AbletoBellyFlop, which SqueaksBeach and SqueaksIWP unlock.
/// </summary>
public class Movement : MonoBehaviour
{
    public float speed = 6f;
    public float runSpeed = 10f;
    public float rotationSpeed = 100f;
    public bool useTopDownMovement;
    public bool playerInRangeofIce;
    private float iceGrip = 2f;
    private Vector3 velocity;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        gamemanager gm = gamemanager.Instance;
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");
        float currentSpeed = gm.AbletoRun == 1 && Input.GetKey(KeyCode.LeftShift) ? runSpeed : speed;

        Vector3 wanted;
        if (useTopDownMovement)
        {
            // World axes, so the shed's top-down camera sees up as up.
            wanted = new Vector3(horizontal, 0f, vertical) * currentSpeed;
        }
        else
        {
            // As CarController drives: vertical along forward, horizontal turns.
            wanted = transform.forward * vertical * currentSpeed;
            transform.Rotate(0f, horizontal * rotationSpeed * Time.deltaTime, 0f);
        }
        // On the ice the velocity only eases toward the input, so the kitty slides.
        velocity = playerInRangeofIce ? Vector3.Lerp(velocity, wanted, iceGrip * Time.deltaTime) : wanted;
        transform.Translate(velocity * Time.deltaTime, Space.World);

        if (gm.AbletoBellyFlop == 1 && Input.GetKeyDown(KeyCode.B) && !animator.GetBool("BellyFlop"))
        {
            StartCoroutine(BellyFlop());
        }
    }

    // The belly-flop switches read this bool while it is set.
    IEnumerator BellyFlop()
    {
        animator.SetBool("BellyFlop", true);
        yield return new WaitForSeconds(1f);
        animator.SetBool("BellyFlop", false);
    }
}
