/*
 * Loads the scene named in menu 180 seconds after the first Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class creditsPass : MonoBehaviour
{
    public string menu;
    void Update()
    {
        StartCoroutine("ContinuetoMainMenu");
    }

    IEnumerator ContinuetoMainMenu()
    {
        // Uses scaled time, so a time scale of 0 holds this wait.
        yield return new WaitForSeconds(180);

        SceneManager.LoadScene(menu);
    }
}
