using UnityEngine;

public class ObjectMoveAway : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Starts at height 100, keeping its x and z.
        var pos = transform.position;
        pos.y = 100.0f;
        transform.position = pos;
    }

    // Update is called once per frame
   void Update()


        
    {
        
        // Moves 1 unit per second along x, whatever the frame rate.
        transform.position += new Vector3(1 * Time.deltaTime, 0, 0);
        
        
        
        
    }
}
