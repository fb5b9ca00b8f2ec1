using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's health, on "Kitty Controller". At 0 GameOver holds until the scene loads again,
/// which brings a fresh player.
/// </summary>
public class Health : MonoBehaviour
{
    public int healthMax = 3;
    public int currentHealth;
    public bool GameOver;
    public Slider healthBar;

    void Awake()
    {
        currentHealth = healthMax;
        VisualUpdate();
    }

    void Start()
    {
        // Bowls raise the maximum by 1 (2 once hub secret 5 is held) and hub secret 5 doubles it,
        // so the saved counts give the same maximum in any order.
        gamemanager gm = gamemanager.Instance;
        healthMax = (healthMax + gm.currentBowl) * (gm.hubs5pickedup == 1 ? 2 : 1);
        currentHealth = healthMax;
        VisualUpdate();
    }

    public void Heal(int amount)
    {
        currentHealth += amount;
        if (currentHealth > healthMax) currentHealth = healthMax;
        VisualUpdate();
    }

    public void Damage(int amount)
    {
        currentHealth -= amount;
        if (currentHealth < 0) currentHealth = 0;
        VisualUpdate();
        if (currentHealth == 0 && !GameOver)
        {
            GameOver = true;
            StartCoroutine(Restart());
        }
    }

    IEnumerator Restart()
    {
        // boatResetifDead keeps the boats pinned while GameOver holds.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void VisualUpdate()
    {
        // Skipped while the bar is unassigned, as gamemanager skips its labels.
        if (healthBar == null) return;
        healthBar.maxValue = healthMax;
        healthBar.value = currentHealth;
    }
}
