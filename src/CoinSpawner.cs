/*
 * Spawns coins through the shared Spawner timer. It places each coin between 0.1 and 1 unit left
 * of the player's detected right road edge and checkLine units ahead of the player.
 */
using UnityEngine;

public class CoinSpawner : Spawner
{
    private float y;

    public CoinSpawner() { }

    private void Awake()
    {
        // These values are set in Awake because Spawner.Start, which runs later, reads them to
        // choose the first interval.
        spawnChance = 70;
        minInterval = 1f;
        maxInterval = 3f;
        randomSpawnInterval = true;
        y = GameInfo.player.checkLine;
    }

    protected override void OnSpawn()
    {
        const float MIN = 0.1f;
        const float MAX = 1f;

        float xoffset = Random.Range(MIN, MAX);

        roadBlockRight = GameInfo.player.roadBlockRight;

        PrefabManager.SpawnCoin(new Vector2(roadBlockRight - xoffset, GameInfo.player.transform.position.y + y));
    }
}
