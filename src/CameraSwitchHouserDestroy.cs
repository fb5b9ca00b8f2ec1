/*
 * Shows the second camera the first time a player-tagged collider enters this trigger, then
 * restores the first camera four seconds later; later entries do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

public class CameraSwitchHouserDestroy : MonoBehaviour {

public GameObject cameraOne;
public GameObject cameraTwo;

private bool hasTriggered = false;
void OnTriggerEnter(Collider other)

    {
        if (other.CompareTag("Player") && !hasTriggered)
        {

			// This is set before the coroutine starts, so entering again during the four seconds
			// cannot start a second switch.
			hasTriggered = true;

			cameraOne.SetActive(false);
            cameraTwo.SetActive(true);

			StartCoroutine(SwitchBack());

		}

    }

	IEnumerator SwitchBack()
    {
        yield return new WaitForSeconds(4f);

        cameraTwo.SetActive(false);
        cameraOne.SetActive(true);
    }
}
