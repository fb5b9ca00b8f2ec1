/*
 * Sets firstButton to 1 once a Player-tagged collider enters; nothing here resets it.
 */
using UnityEngine;

public class firstSwitch : MonoBehaviour
{
   public int firstButton;

    void OnTriggerEnter(Collider collision){
        if (collision.gameObject.CompareTag("Player")){
            firstButton = 1;
        }
    }
}
