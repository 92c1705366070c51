/*
 * Records collected monuments as a comma-separated list of country indexes in the PlayerPrefs
 * string "Country", for example ",3,12" after collecting 3 and then 12.
 */
using UnityEngine;

public class MonumentManager {

    public MonumentManager()
    {
        
    }

    public static void AddMonument(int index)
    {
        string text = PlayerPrefs.GetString("Country");
        if (HasCollectedMonument(index))
            return;
        

        PlayerPrefs.SetString("Country", text + "," + index);
        PlayerPrefs.Save();
    }

    public static void AddMonument(Country country)
    {
        AddMonument(country.index);
    }

    public static void DelMonument()
    {
        // Clears every PlayerPrefs key, including sfx, bgm and GameSpeed, not only the monument
        // list.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    public static bool HasCollectedMonument(int index)
    {
        string countries = PlayerPrefs.GetString("Country");

        string[] unlocked = countries.Split(',');

        foreach (string i in unlocked)
        {
            // Entries are compared whole, so index 1 does not match "12", and the empty entry
            // before the first comma never matches.
            if (i ==index.ToString())
                return true;
        }
        return false;
    }

    public static bool HasCollectedMonument(Country country)
    {
        return HasCollectedMonument(country.index);
    }
}
