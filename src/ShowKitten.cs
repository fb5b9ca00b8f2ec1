/*
 * Shows this object's renderer only while the manager's cat count is at least catsRequired,
 * rechecked every frame, so it hides again if the count drops below.
 */
using UnityEngine;

public class ShowKitten : MonoBehaviour
{
    public int catsRequired = 1;
    private gamemanager gm;
    private Renderer kittenRenderer;

    void Start()
    {
        gm = gamemanager.Instance;
        kittenRenderer = GetComponent<Renderer>();

        if (gm == null)
        {
            Debug.LogError("ShowKitten: GameManager not found.");
        }
    }

    void Update()
    {
        // Without a manager or a renderer the object keeps whatever visibility it started with.
        if (gm == null || kittenRenderer == null) return;

        if (gm.currentCat >= catsRequired)
        {
            kittenRenderer.enabled = true;  // Show kitten
        }
        else
        {
            kittenRenderer.enabled = false; // Hide kitten
        }
    }
}
