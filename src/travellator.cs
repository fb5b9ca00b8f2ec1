using UnityEngine;

public class travellator : MonoBehaviour
{

    public Rigidbody m_Rigidbody;
    float m_Speed;

    // Start is called before the first frame update
    void Start()
    {
        m_Speed = 10f;
    }

    void Update()
    {

    }



    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            //forward is a vector3 that represents the z axis
            m_Rigidbody.velocity = transform.forward * m_Speed;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            
        }
    }

}
