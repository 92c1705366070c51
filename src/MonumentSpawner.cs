/*
 * Spawns the current country's monument at the player's check line, near the right road edge, then
 * removes itself. Awake resets collectedMonument to false, so each level starts uncollected;
 * LevelManager reads the flag for the completed menu.
 */
using UnityEngine;

public class MonumentSpawner : Spawner {

    public static bool collectedMonument;

    float y;

    void Awake()
    {
        spawnChance = 100;
        minInterval = 10;
        maxInterval = 35f;
        randomSpawnInterval = true;
        collectedMonument = false;
    }

    protected override void Start()
    {
        base.Start();
        y = GameInfo.player.checkLine;
    }

    protected override void OnSpawn()
    {
        SpawnMonument();
    }

    void SpawnMonument()
    {
        Country country = CountryManager.currentCountry;
        Sprite monument = country.monumentSprite;

        // Without a monument sprite the spawner logs a warning and stays attached instead of
        // destroying itself.
        if (monument == null)
        {
            Debug.Log("Warning: no monument was found for " + country.Name);
            return;
        }

        float xoffset = Random.Range(0.1f, 1f);
        roadBlockRight = GameInfo.player.roadBlockRight;
        GameObject prefab = PrefabManager.SpawnMonument(new Vector2(roadBlockRight - xoffset, GameInfo.player.transform.position.y + y));
        prefab.GetComponent<SpriteRenderer>().sprite = monument;

        Destroy(this);
    }

}
