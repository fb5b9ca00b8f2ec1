/*
 * On Start, waits WaitTime seconds of scaled time and then loads the scene whose name is in menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroPass : MonoBehaviour
{
    public string menu;
    public int WaitTime;

    void Start()
    {
        StartCoroutine("ContinuetoMainMenu");
    }

    IEnumerator ContinuetoMainMenu()
    {
        yield return new WaitForSeconds(WaitTime);

        SceneManager.LoadScene(menu);
    }
}
