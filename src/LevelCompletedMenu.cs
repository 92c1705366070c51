/*
 * Drives the level-completed screen with the same static-instance pattern as DeathMenu. The static
 * setters fill the labels of the last LevelCompletedMenu to run Awake, so one must exist before
 * they are called. Its only button handler is NextLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletedMenu : MonoBehaviour
{
    private static LevelCompletedMenu instance;

    public Text country;
    public Text coins;
    public Text distance;
    public Text unlocked;

    private void Awake()
    {
        instance = this;
    }

    public static void SetCountry(string name)
    {
        instance.country.text = name;
    }

    public static void SetCoins(int amount)
    {
        instance.coins.text = amount.ToString();
    }

    public static void SetDistance(short amount)
    {
        instance.distance.text = amount.ToString();
    }

    public static void SetUnlocked(int amount)
    {
        instance.unlocked.text = amount.ToString();
    }

    /// <summary>
    /// Saves the faster speed so the next level starts 0.1 faster, then loads it.
    /// </summary>
    public void NextLevel()
    {
        AudioManager.PlayMenuButtonSound();
        TimeScaler.SaveSettings();
        LevelManager.StartNextLevel();
    }
}
