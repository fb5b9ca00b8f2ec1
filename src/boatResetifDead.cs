/*
 * While the Health component reports GameOver, the boats are put back every frame: the real boat's
 * rotation is reset to (-90, 0, 0) and each of the four fake boats is moved onto its teleport
 * marker.
 */
using UnityEngine;

public class boatResetifDead : MonoBehaviour
{
    //fake boats
    public GameObject realBoat;
    public GameObject fakeBoatFirst;
    public GameObject fakeBoatWoolIsland;
    public GameObject fakeBoatKeyIsland;
    public GameObject fakeBoatSecretIsland;
    //teleport fake boats
    public GameObject realBoatTeleport;
    public GameObject fakeBoatFirstTeleport;
    public GameObject fakeBoatWoolIslandTeleport;
    public GameObject fakeBoatKeyIslandTeleport;
    public GameObject fakeBoatSecretIslandTeleport;
    public Health healthScript;


    void Update()
    {
        if(healthScript.GameOver)
        {
            // Only the real boat's rotation is reset here; its position is left unchanged.
            realBoat.transform.eulerAngles = new Vector3(-90, 0, 0);
            fakeBoatFirst.transform.position = fakeBoatFirstTeleport.transform.position;

            fakeBoatWoolIsland.transform.position = fakeBoatWoolIslandTeleport.transform.position;

            fakeBoatKeyIsland.transform.position = fakeBoatKeyIslandTeleport.transform.position;

            fakeBoatSecretIsland.transform.position = fakeBoatSecretIslandTeleport.transform.position;
        }
    }

}
