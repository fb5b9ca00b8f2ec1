/*
 * Plays the named wool-move animation state from its start on layer 0 at Start.
 */
using UnityEngine;

public class WoolMoveRainbow : MonoBehaviour
{
    [SerializeField]
    private string RainbowRoomWoolMove = "RainbowRoomWoolMove";

    [SerializeField]
    private Animator YarnBallStart;

    void Start()
    {
        YarnBallStart.Play(RainbowRoomWoolMove, 0, 0f);
    }
}
