/*
 * Any FuseRed, FuseGreen or FuseBlue collider entering sets RedFuse to 1 and plays spark, if
 * assigned, on the Sound Handler; FuseAll checks it.
 */
using UnityEngine;

public class FuseRed : MonoBehaviour
{
    public AudioClip spark;
    public int RedFuse;
    void OnTriggerEnter(Collider collision){
        if (collision.gameObject.CompareTag("FuseRed") || collision.gameObject.CompareTag("FuseGreen") || collision.gameObject.CompareTag("FuseBlue")){
            if(spark != null){
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().clip = spark;
            GameObject.Find("Sound Handler").GetComponent<AudioSource>().Play();
            }
            RedFuse = 1;
        }
    }
}
