/*
 * Spawns a helmet at the player's check line, 0.1 to 1 units left of the right road edge, whenever
 * OnSpawn runs. It skips below 5% level progress and while the player already has a helmet.
 */
using UnityEngine;

public class HelmetSpawner : Spawner {

    float y;

    void Start()
    {
        spawnChance = 50.0f;
        minInterval = 5;
        maxInterval = 15.0f;
        randomSpawnInterval = true;
        y = GameInfo.player.checkLine;
    }

    protected override void OnSpawn()
    {

        if (GameInfo.LevelProgress < 5) return;
        if (GameInfo.player.hasHelmet) return;

        float xoffset = Random.Range(0.1f, 1f);
        roadBlockRight = GameInfo.player.roadBlockRight;
        PrefabManager.SpawnHelmet(new Vector2(roadBlockRight - xoffset, GameInfo.player.transform.position.y + y));
    }
}
