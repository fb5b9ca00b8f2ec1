using UnityEngine;

/// <summary>
/// Holds an animator and an object reference; no behaviour runs here.
/// </summary>
public class IceCubeBreak : MonoBehaviour
{
    public Animator animator;
    
    public GameObject gameObj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
