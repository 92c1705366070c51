/*
 * Sets Time.timeScale every frame from a speed that rises linearly from startSpeed to maxSpeed as
 * level progress goes from 0 to 100. The speed is halved during slow motion, and timeScale is
 * forced to 0 while paused.
 */
using UnityEngine;

public class TimeScaler : MonoBehaviour {

    static TimeScaler instance;

    const float step = 0.1f;
    const float speedCap = 2f;

    float speed;

    public float slowmotionRemaining;

    bool paused;

    float startSpeed = 1f;
    public float maxSpeed = 1.2f;
    

    void Awake()
    {
        instance = this;
        paused = false;
        LoadSettings();
    }

    void LoadSettings()
    {
        if (PlayerPrefs.HasKey("GameSpeed"))
        {
            startSpeed = PlayerPrefs.GetFloat("GameSpeed");
        }
        else
        {
            startSpeed = 1.0f;
        }

        // Example: a saved 1.5 gives maxSpeed 1.6, and a saved 1.95 gives 2 because of the cap.
        // Saving maxSpeed makes the next load start 0.1 faster.
        maxSpeed = Mathf.Min(startSpeed + step, speedCap);
    }

    public static void ResetSettings()
    {
        PlayerPrefs.SetFloat("GameSpeed", 1.0f);
    }

    public static void SaveSettings()
    {
        PlayerPrefs.SetFloat("GameSpeed", instance.maxSpeed);
    }

    void Update()
    {
        if (paused)
        {
            Time.timeScale = 0;
            return;
        }
        speed = Mathf.Lerp(startSpeed, maxSpeed, (GameInfo.LevelProgress * 0.01f));
        if (slowmotionRemaining > 0)
        {
            slowmotionRemaining -= Time.deltaTime;
            Time.timeScale = speed*0.5f;
            return;
        }
        Time.timeScale = speed;
    }

    public static void ActivateSlowmotion(float duration)
    {
        
        // Multiplying by speed offsets the halved, speed-scaled deltaTime. Duration 3 at speed 1.2
        // gives 3.6, which drains at 0.6 per real second, so it lasts about six real seconds.
        instance.slowmotionRemaining = duration * instance.speed;
        Time.timeScale = Time.timeScale * 0.5f;
    }

    public static void TogglePause()
    {
        Time.timeScale = Time.timeScale == 1 ? 0 : 1;
        instance.paused = !instance.paused;
    }
}
