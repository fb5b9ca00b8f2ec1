using UnityEngine;

public class PierFall : MonoBehaviour
{
    [SerializeField]
    public Animator Pier;

    [SerializeField]
    public string PierFalls = "PierFalls";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Each entry restarts PierFalls from its first frame on layer 0. The trigger stays enabled, so
    /// entering again replays it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {

            Pier.Play(PierFalls, 0, 0);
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
