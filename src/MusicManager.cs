/*
 * Plays looping background music at volume 0.15 and, after StopMusic, fades it to silence over the
 * given time, with Update advancing the fade each frame. The static methods need Awake to have set
 * instance.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    private static int bgm = 1;
    private static MusicManager instance;
    AudioSource audioSource;
    public AudioClip music;

    float noVolume = 0;
    float fullVolume = 0.15f;
    float elapsedTime;
    float fadeTime = 2f;

    bool fadeOut;

    public void Awake()
    {
        // GetInt returns 0 for a missing key, so music stays off until "bgm" is saved as 1.
        bgm = PlayerPrefs.GetInt("bgm");
        instance = this;
        audioSource = GetComponent<AudioSource>();
        audioSource.loop = true;
        audioSource.volume = fullVolume;
    }


    void Update()
    {
        Fade();
    }

    void Fade()
    {
        if (!fadeOut) return;

        elapsedTime += Time.deltaTime;
        // Example: fadeTime 2 with 0.5 seconds elapsed gives t 0.25 and volume 0.1125. Because
        // deltaTime is scaled, the fade halts while timeScale is 0.
        float t = elapsedTime / fadeTime;

        t = Mathf.Min(1.0f, t);

        if (t >= 1)
        {
            elapsedTime = 0f;
            fadeOut = false;
        }

        audioSource.volume = Mathf.Lerp(fullVolume, noVolume, t);
    }

    public static void PlayMusic()
    {
        if (bgm == 1)
        {
            // Played as the source's clip, so the loop set in Awake repeats it.
            instance.audioSource.clip = instance.music;
            instance.audioSource.Play();
        }
    }

    public static void StopMusic(float fadeTime = 2f)
    {
        instance.fadeTime = fadeTime;
        instance.fadeOut = true;
    }
}
