using UnityEngine;

public class CrateReturn : MonoBehaviour
{
    [SerializeField]
    Animator MoveCrate;

    [SerializeField]
    string CrateMoving = "CrateMoving";


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each entry restarts CrateMoving from its first frame on layer 0. The trigger stays enabled,
    /// so entering again replays it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {

            MoveCrate.Play(CrateMoving, 0, 0);

        }

    }

    private void OnTriggerExit(Collider other)

    {
        if (other.CompareTag("Player"))
        {

        }
    }
}
