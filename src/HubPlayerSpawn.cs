/*
 * Places this object at the hub return point named by the game manager's hubReturnPoint when the
 * scene starts, copying that point's position and rotation, then clears the name so it is applied
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HubPlayerSpawn : MonoBehaviour
{
    public Transform level1Return, level2Return, level3Return, level4Return, level5Return;
    private void Start()
    {
        gamemanager GameManager = GameObject.FindObjectOfType<gamemanager>();
        switch (GameManager.hubReturnPoint)
        {
            case "Level1Return":
                MoveToPoint(level1Return);
                break;
            case "Level2Return":
                MoveToPoint(level2Return);
                break;
            case "Level3Return":
                MoveToPoint(level3Return);
                break;
            case "Level4Return":
                MoveToPoint(level4Return);
                break;
            case "Level5Return":
                MoveToPoint(level5Return);
                break;
            default:
                break;
        }

        // Clearing the name means a later hub load keeps the scene's placed position unless
        // something sets a new return point first.
        GameManager.hubReturnPoint = "";
    }

    void MoveToPoint(Transform point)
    {
        // An unassigned return point leaves the object where it was placed.
        if(point != null)
        {
            transform.position = point.position;
            transform.rotation = point.rotation;
        }
    }
}
