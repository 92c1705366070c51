/*
 * Loads the death and level-completed canvas prefabs once, in the constructor, and instantiates
 * them on demand through static methods. Those methods need a MenuManager to have been constructed
 * first.
 */
using UnityEngine;

public class MenuManager {

    static MenuManager instance;

    GameObject deathCanvas;
    GameObject nextLevelCanvas;


    public MenuManager()
    {
        instance = this;
        Initialize();
    }

    void Initialize()
    {
        deathCanvas = Resources.Load("Menus/deathCanvas") as GameObject;
        nextLevelCanvas = Resources.Load("Menus/levelCompletedCanvas") as GameObject;
    }

    public static void ShowDeathMenu()
    {
        GameObject.Instantiate(instance.deathCanvas);
        DeathMenu.SetCountry(CountryManager.currentCountry.Name);
        DeathMenu.SetCoins(GameInfo.score);
        DeathMenu.SetDistance(GameInfo.player.DistanceTravelled);
        // The death menu always reports 0 unlocked, while the win path in LevelManager reports
        // whether a monument was collected.
        DeathMenu.SetUnlocked(0);
    }

    public static void ShowNextLevelMenu()
    {
        GameObject.Instantiate(instance.nextLevelCanvas);
    }
}
