/*
 * Each frame, reads the active scene's name to pick that world's yarn, fish and sparkly counters
 * from the shared game manager, and turns on the fireworks object the first time all three reach
 * their targets.
 */
using UnityEngine;

public class Fireworks : MonoBehaviour
{
    public gamemanager gm; // GameManager for checking collectibles
    public GameObject fireworks;
    private bool once = false;

    void Start()
    {
        gm = gamemanager.Instance;
    }
    void Update()
    {
        string sceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

        // Scene names not matched below leave all three at zero, so the check never passes in
        // those scenes.
        int yarn = 0;
        int fish = 0;
        int sparkly = 0;

        switch (sceneName)
        {
            case "Forest World":
                yarn = gm.W1Yarn;
                fish = gm.W1Fish;
                sparkly = gm.W1Sparkly;
                break;

            case "Snowy Replacement":
                yarn = gm.W2Yarn;
                fish = gm.W2Fish;
                sparkly = gm.W2Sparkly;
                break;

            case "Beach World":
                yarn = gm.W3Yarn;
                fish = gm.W3Fish;
                sparkly = gm.W3Sparkly;
                break;

            case "Scary World":
                yarn = gm.W4Yarn;
                fish = gm.W4Fish;
                sparkly = gm.W4Sparkly;
                break;

            case "Fire World":
                yarn = gm.W5Yarn;
                fish = gm.W5Fish;
                sparkly = gm.W5Sparkly;
                break;
        }

        // Check if the player has collected all required items
        if (yarn >= 10 && fish >= 100 && sparkly >= 5 && !once)
        {
            // Set before activating so later frames, which still meet the thresholds, skip this
            // block; nothing here turns the fireworks off again.
            once = true;
            fireworks.SetActive(true);
        }
    }
}
