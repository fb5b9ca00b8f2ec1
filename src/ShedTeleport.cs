/*
 * Polls each frame until the Wool object is gone, then fades fully to black once. One second later
 * it moves the player, found by name, to TeleportTarget, and one second after that the fade lifts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShedTeleport : MonoBehaviour
{
    public GameObject Wool;
    private GameObject Player;
    public GameObject TeleportTarget;
    private Animator BlackFade;
    private bool Once = false;

    void Start()
    {
        Player = GameObject.Find("Kitty Controller");
        BlackFade = GameObject.FindGameObjectWithTag("BlackFade").GetComponent<Animator>();
    }

    void Update()
    {
        // A destroyed Unity object compares equal to null, so !Wool turns true once Wool is
        // destroyed; Once stops the coroutine from being started again every frame.
        if (!Wool && !Once)
        {
            Once = true;
            StartCoroutine("TeleportNow");
        }
    }

    private IEnumerator TeleportNow()
    {
        BlackFade.SetBool("UIFadeFull", true);
        yield return new WaitForSeconds(1f);
        Player.transform.position = TeleportTarget.transform.position;
        yield return new WaitForSeconds(1f);
        BlackFade.SetBool("UIFadeFull", false);
    }

}
