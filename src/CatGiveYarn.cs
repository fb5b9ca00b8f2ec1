using UnityEngine;

/// <summary>
/// Reveals both yarn renderers once gm.currentCat reaches 3.
/// </summary>
public class CatGiveYarn : MonoBehaviour
{
    public bool playerInRange;
    public Renderer yarnrend;
    public Renderer yarnrend2;
    public gamemanager gm;

    void Start()
    {
        gm = gamemanager.Instance;
        // The yarn starts hidden. Update never hides it again, so once shown it stays visible.
        yarnrend.enabled = false;
        yarnrend2.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // If 3 cats are available, then the yarn is made visible where it can be collected
        if (gm.currentCat >= 3)
        {
            yarnrend.enabled = true;
            yarnrend2.enabled = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }
}
