using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Steers the NavMeshAgent toward the Player-tagged object while it is within chaseDistance.
/// </summary>
public class EnemyChase : MonoBehaviour
{
    private NavMeshAgent enemy;
    private Transform player;
    [Header("Chase Settings")]
    [SerializeField] private float chaseDistance = 4f; // How close the player/car needs to be for chase to happen
    [SerializeField] private float updateRate = 0.1f;  // How often the Navmesh recalculates npcs path to player
    private float updateTimer;
    private bool isChasing;

    void Awake()
    {
        enemy = GetComponent<NavMeshAgent>();

        // Debugging: Check if NavMeshAgent is found
        if (enemy == null)
        {
            // Disabling the component stops Update from running, so Update never needs to check
            // enemy.
            Debug.LogError("EnemyChase: No NavMeshAgent found on " + gameObject.name);
            enabled = false;
            return;
        }

        // Find player object
        GameObject playerObj = GameObject.FindWithTag("Player");
        if (playerObj != null)
        {
            player = playerObj.transform;
        }
        else
        {
            Debug.LogError("EnemyChase: Could not find an object with the Player tag.");
            enabled = false;
        }
    }

    void Update()
    {
        // If player is null, do nothing
        if (player == null)
            return;

        // Calculate squared distance between NPC and player
        float sqrDistanceToPlayer = (transform.position - player.position).sqrMagnitude;
        // Comparing squared distances avoids a square root. The default 4 gives 16.
        float chaseRangeSqr = chaseDistance * chaseDistance;

        // Check if player is within the chase range
        if (sqrDistanceToPlayer <= chaseRangeSqr)
        {
            // Player is close enough so NPC should start chasing

            isChasing = true;
        }
        else
        {
            isChasing = false;
            // ResetPath stops the agent where it is instead of letting it finish its last route.
            if (enemy.hasPath)
            {
                // Stop the chase to restart the process
                enemy.ResetPath();
            }

            // No need to do anything else because player is outside of chase range
            return;
        }

        // Update how frequently you update the NPC path to the player.
        updateTimer -= Time.deltaTime;
        // updateTimer starts at 0, so the first in-range frame sets a destination at once. The
        // timer only counts down while the player is in range.
        if (updateTimer <= 0f)
        {
            enemy.SetDestination(player.position); // Find most direct, clear path to reach destination
            updateTimer = updateRate;              // Every 0.1 seconds, the NPC is checking for the most direct path to the player
        }
    }
}
