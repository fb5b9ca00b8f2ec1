/*
 * Sets thirdButton to 1 once a Player-tagged collider enters; nothing here resets it.
 */
using UnityEngine;

public class thirdSwitch : MonoBehaviour
{
    public int thirdButton;

    void OnTriggerEnter(Collider collision){
        if (collision.gameObject.CompareTag("Player")){
            thirdButton = 1;
        }
    }
}
