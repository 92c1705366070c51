/*
 * Plays one-shot sound effects through this GameObject's AudioSource by way of static methods.
 * Awake must have set instance before any of them is called, and each call plays only when the
 * saved sfx flag is 1.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    private static int sfx = 1;
    AudioSource audioSource;
    public static AudioManager instance;

    public AudioClip pickupSound;
    public AudioClip starActivate;
    public AudioClip stopwatchActivate;
    public AudioClip sodacanActivate;
    public AudioClip lightningActivate;
    public AudioClip settingsClick;
    public AudioClip buttonClick;

    public void Awake(){
        // PlayerPrefs.GetInt returns 0 for a missing key, so sound stays off until "sfx" has been
        // saved as 1.
        sfx = PlayerPrefs.GetInt("sfx");
        instance = this;
		audioSource = GetComponent<AudioSource>();
	}

    public static void PlaySound(AudioClip audioClip){
       if (sfx == 1){
			instance.audioSource.PlayOneShot(audioClip);
		}      
    }
	
	public static void PlayMenuButtonSound(){
        if (sfx == 1){
			instance.audioSource.PlayOneShot(instance.buttonClick);
		}      
    }
}
