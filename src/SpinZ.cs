using UnityEngine;

public class SpinZ : MonoBehaviour
{


    public Vector3 rotationVector;
    public float spinSpeed;
    
    // Update is called once per frame
    void Update()
    {
        // Rotate takes degrees. With a vector of (0,0,1) and a speed of 90, it turns 90° per
        // second about z.
        transform.Rotate(rotationVector * (spinSpeed * Time.deltaTime));
    }
}
