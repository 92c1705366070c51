/*
 * Tracks collected monuments exactly as MonumentManager does, in the same "Country" PlayerPrefs
 * key, so both classes share one list; this class has no method to clear it.
 */
using UnityEngine;

public class MonumentManagerOld{

	public MonumentManagerOld(){
		
	}
	
	public static void AddMonument(int index){
        string text = PlayerPrefs.GetString("Country");

		// An index already in the list returns early, so no duplicate entry is written.
		if(HasCollectedMonument(index)){
            return;
        }
		
		PlayerPrefs.SetString("Country", text + "," + index);
        PlayerPrefs.Save();
	}
	
	public static void AddMonument(Country country){
		AddMonument(country.index);
	}
	
	public static bool HasCollectedMonument(int index){
		string countries = PlayerPrefs.GetString("Country");
		
		string[] unlocked = countries.Split(',');
		foreach (string i in unlocked){
			if (i ==index.ToString())
				return true;
		}
		return false;
	}
	
	public static bool HasCollectedMonument(Country country){
		return HasCollectedMonument(country.index);
	}
}
