/*
 * Sets secondButton to 1 once a Player-tagged collider enters; nothing here resets it.
 */
using UnityEngine;

public class secondSwitch : MonoBehaviour
{
    public int secondButton;

    void OnTriggerEnter(Collider collision){
        if (collision.gameObject.CompareTag("Player")){
            secondButton = 1;
        }
    }
}
