/*
 * Shows boatWalls while the gamemanager's onBoat is 1 and hides it at 0; any other value leaves
 * the walls as they were.
 */
using UnityEngine;

public class boatWallsWhenOn : MonoBehaviour
{
    public gamemanager gm;

    public GameObject boatWalls;

    private void Start()
    {
        gm = FindObjectOfType<gamemanager>();
    }

    // Update is called once per frame
    void Update()
    {
        if(gm.onBoat == 1)
        {
            boatWalls.SetActive(true);
        }

        if (gm.onBoat == 0)
        {
            boatWalls.SetActive(false);
        }
    }
}
