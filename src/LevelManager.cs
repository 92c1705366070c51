/*
 * Ends a level and sets up the next one through static state. A loss deals 100 damage to the
 * player and stops there. A win freezes time, picks and saves the next country, and fills the
 * level-completed menu.
 */
using UnityEngine;

public class LevelManager
{
	
	public static Country currentCountry;
	public static Country nextCountry;
	public static GameObject currentMap;

	public LevelManager()
	{

	}
    public static void StopCurrentLevel(bool victory)
    {
        GameInfo.bGameInProgress = false;
        if (!victory)
        {
            GameInfo.player.TakeDamage(100);
            return;
        }

        GameInfo.player.bGodMode = true;
        // Must run before SetCountry below, because this call assigns nextCountry.
        PrepareNextLevel();
        Time.timeScale = 0;
        MenuManager.ShowNextLevelMenu();
        LevelCompletedMenu.SetCountry(nextCountry.Name);
        LevelCompletedMenu.SetDistance(GameInfo.player.DistanceTravelled);
        LevelCompletedMenu.SetCoins(GameInfo.score);      
        LevelCompletedMenu.SetUnlocked(MonumentSpawner.collectedMonument ? 1 : 0);
    }

	public static void PrepareNextLevel()
	{
		if(currentMap != null)
			GameObject.Destroy(currentMap);
		
		nextCountry = CountryManager.GetRandomCountry();
		GameInfo.mapIndex++;
		
		PlayerPrefs.SetInt("nextLevel", nextCountry.index);
		PlayerPrefs.Save();
	}

    public static void StartNextLevel()
    {
        Application.LoadLevel("LoadMap");
    }
	
}
