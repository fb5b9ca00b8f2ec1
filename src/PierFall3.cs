using UnityEngine;

public class PierFall3 : MonoBehaviour
{
    [SerializeField]
    public Animator Pier;

     [SerializeField]
    public string PierFalls3 = "PierFalls3";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Each entry restarts PierFalls3 from its first frame on layer 0. The trigger stays enabled,
    /// so entering again replays it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {

            Pier.Play(PierFalls3, 0, 0);
        }

    }


    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerExit(Collider other)

    {
        if (other.CompareTag("Player"))
        {

        }
    }
}
