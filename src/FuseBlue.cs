/*
 * Sets BlueFuse to 1 when a FuseRed, FuseGreen or FuseBlue collider enters, playing spark on the
 * Sound Handler if assigned; FuseAll polls this flag.
 */
using UnityEngine;

public class FuseBlue : MonoBehaviour
{
    public AudioClip spark;
    public int BlueFuse;
    void OnTriggerEnter(Collider collision){
        if (collision.gameObject.CompareTag("FuseRed") || collision.gameObject.CompareTag("FuseGreen") || collision.gameObject.CompareTag("FuseBlue")){
            if(spark != null){
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = spark;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
            }
            BlueFuse = 1;
        }
    }
}
