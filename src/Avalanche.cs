/*
 * Hides both avalanche objects and clears the StartRoll bool on SnowballRoll when an object named
 * "Snowball" collides with this one.
 */
using UnityEngine;

public class Avalanche : MonoBehaviour
{
    public GameObject AvalancheObject;
    public GameObject AvalancheObject2;
    public Animator SnowballRoll;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    void OnCollisionEnter(Collision collision)
    {
        
        // Matches the exact GameObject name, so renaming the snowball object stops this from
        // firing.
        if(collision.gameObject.name == "Snowball")
        {
            
            AvalancheObject.SetActive(false);
            AvalancheObject2.SetActive(false); 
            SnowballRoll.SetBool("StartRoll", false);
            
        }
    }
}
