/*
 * Drives the death menu. Awake stores the latest awoken DeathMenu in a static field, and the
 * static setters write the Country, Coins, Distance and Unlocked labels of that instance, so they
 * may only be called once one has awoken. Restart and Quit play the menu click, then restart or
 * stop the game through MasterController.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathMenu : MonoBehaviour
{
    private static DeathMenu instance;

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

    public void Restart()
    {
        AudioManager.PlayMenuButtonSound();
        // LevelCompletedMenu.NextLevel saves the TimeScaler settings, but a restart after death
        // resets them.
        TimeScaler.ResetSettings();
        MasterController.instance.Restart();
    }

    public void Quit()
    {
        AudioManager.PlayMenuButtonSound();
        MasterController.instance.Stop();
    }
}
