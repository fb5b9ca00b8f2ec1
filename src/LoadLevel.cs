/*
 * When the player enters this trigger, picks the hub return point from the current scene's name,
 * plays the level image's Show animation, and loads the configured scene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour

{
	public string levelToLoad;

	public Animator LevelImage;

	gamemanager gm;

	void Start()
	{
		gm = FindObjectOfType<gamemanager>();
	}

	void OnTriggerEnter(Collider other)

    {
        if (other.CompareTag("Player"))
        {

			var level = SceneManager.GetActiveScene().name;
			//update check point and re position character
			switch (level)
			{
				case "Forest World":
					gm.hubReturnPoint = "Level1Return";
					break;
				case "Snowy Replacement":
					gm.hubReturnPoint = "Level2Return";
					break;
				case "Beach World":
					gm.hubReturnPoint = "Level3Return";
					break;
				case "Scary World":
					gm.hubReturnPoint = "Level4Return";
					break;
				case "Fire World":
					gm.hubReturnPoint = "Level5Return";
					break;

			}

			//fade out UI
			StartCoroutine(LoadLevelImage());

		}
    }

	IEnumerator LoadLevelImage()

	{
		LevelImage.SetBool("Show", true);
		yield return new WaitForSeconds(1f);
		// The scene must be in the build settings. Loading it in single mode replaces the current
		// scene, which ends this coroutine with its object.
		SceneManager.LoadScene(levelToLoad);
	}
}
