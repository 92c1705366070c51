/*
 * Sets up a level when the scene loads. It creates the prefab, biome and country managers, reads
 * the country index saved under "nextLevel", makes that country current, switches the biome to
 * match, and activates the group of start objects that fits that biome.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadLevel : MonoBehaviour
{
    private Country country;

    public List<GameObject> stockStart = new List<GameObject>();
    public List<GameObject> snowStart = new List<GameObject>();
    public List<GameObject> tundraStart = new List<GameObject>();
    public List<GameObject> seasideStart = new List<GameObject>();

    public LoadLevel() { }

    private void Awake()
    {
        // The managers are built first because the country lookup and the style change that follow
        // depend on them.
        new PrefabManager();
        new BiomeManager(BiomeStyle.Grass);
        new CountryManager();

        country = CountryManager.GetCountryByIndex(PlayerPrefs.GetInt("nextLevel"));
        CountryManager.currentCountry = country;
        BiomeManager.ChangeStyle(country.biomeStyle);

        InitializeLevel();
    }

    private void InitializeLevel()
    {
        // Arctic, Tundra and SeaSide each have their own start group. Any other style, Grass
        // included, falls back to the stock group.
        switch (country.biomeStyle)
        {
            case BiomeStyle.Arctic:
                EnableGroup(snowStart);
                break;
            case BiomeStyle.Tundra:
                EnableGroup(tundraStart);
                break;
            case BiomeStyle.SeaSide:
                EnableGroup(seasideStart);
                break;
            default:
                EnableGroup(stockStart);
                break;
        }
    }

    private void EnableGroup(List<GameObject> list)
    {
        // Every object in the list is activated. An empty list activates nothing.
        foreach (GameObject item in list)
        {
            item.SetActive(true);
        }
    }
}
