using UnityEngine;

public class GateButton : MonoBehaviour
{
    /// <summary>
    /// Must match an animator state name exactly, and it is played on layer 0 from the start.
    /// </summary>
    [SerializeField] string GateOpening = "GateOpening";
    [SerializeField] private Animator GateOpenStart;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GateOpenStart.Play(GateOpening, 0, 0.0f);
            // Turning the trigger off stops later entries from replaying the opening.
            GetComponent<Collider>().enabled = false;

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {

        }
        
    }
}
