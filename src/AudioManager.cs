/*
 * Restores saved master, music and sound-effect levels onto the assigned mixer when the scene
 * starts, using PlayerPrefs keys spelled the same as the mixer's exposed parameters.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    public AudioMixer theMixer;

  // Start is called before the first frame update
    void Start()
    {
        // A key with no stored value is skipped, so that mixer parameter keeps whatever value the
        // mixer already has.
        if (PlayerPrefs.HasKey("MasterVol"))
        {
           theMixer.SetFloat("MasterVol", PlayerPrefs.GetFloat("MasterVol"));
        }

        if (PlayerPrefs.HasKey("MusicVol"))
        {
           theMixer.SetFloat("MusicVol", PlayerPrefs.GetFloat("MusicVol"));
        }

        if (PlayerPrefs.HasKey("SFXVol"))
        {
           theMixer.SetFloat("SFXVol", PlayerPrefs.GetFloat("SFXVol"));
        }

}
}
