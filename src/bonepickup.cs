/*
 * A bone collectible saved in PlayerPrefs. Collected bones stay hidden on later loads, and
 * collecting one hides it, adds its value through gamemanager, plays sound and effect, and fades
 * the bone UI.
 */
using UnityEngine;
using System.Collections;

public class bonepickup : MonoBehaviour 
	{
    public int value;
    public AudioClip sfx;
    public GameObject pickupEffect;
    public Renderer rend;

    public Animator boneUI;

    private string boneID;

        // Start is called before the first frame update
        void Start()
        {
        // The key uses only the object name, so two bones with the same name share one saved flag.
        boneID = "W4_Bone_" + this.gameObject.name;

        if (PlayerPrefs.GetInt(boneID, 0) == 1)
        {
            this.gameObject.SetActive(false);
        }

    }

    void OnTriggerEnter(Collider other)
		{
            if (other.CompareTag("Player"))
            {
                PlayerPrefs.SetInt(boneID, 1);
                PlayerPrefs.Save();

                // Hiding the renderer and collider instead of deactivating keeps the object active
                // so the End coroutine can run.
                rend.enabled = false;
                this.gameObject.GetComponent<BoxCollider>().enabled = false;

                StartCoroutine(End());

            }
        }

    IEnumerator End()
    {
        if (sfx != null)
        {
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = sfx;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
        }

        FindObjectOfType<gamemanager>().AddBone(value);
        Instantiate(pickupEffect, transform.position, transform.rotation);

        boneUI.SetBool("FadeIn", true);
        yield return new WaitForSeconds(5f);
        boneUI.SetBool("FadeIn", false);
        yield return new WaitForSeconds(2f);

    }
}
