/*
 * Spawns coins on its own timer instead of Spawner's. Each time the random interval of 1 to 3
 * seconds elapses, it rolls a chance and places a coin near the right road edge, checkLine units
 * ahead of the player.
 */
using UnityEngine;

public class CoinSpawnertwe : SpawnController
{
    public float nextCheck = 0f;
    public float minInterval = 1f;
    public float maxInterval = 3f;
    private float y;

    [Range(1, 100)]
    public int spawnChance = 70;

    public CoinSpawnertwe() { }

    private void Start()
    {
        y = GameInfo.player.checkLine;
        nextCheck = Time.time + Random.Range(minInterval, maxInterval);
    }

    private void Update()
    {
        if (Time.time >= nextCheck)
        {
            OnTimerElapsed();
            // The next check is scheduled whether or not the roll succeeds, so a failed roll
            // simply waits out another full interval.
            nextCheck = Time.time + Random.Range(minInterval, maxInterval);
        }
    }

    public void OnTimerElapsed()
    {
        // The roll is an integer from 0 to 99, and a coin spawns only when the roll is 70 or less.
        // That covers 71 of the 100 values, so about 71% of checks spawn a coin.
        int random = Random.Range(0, 100);
        if (random > spawnChance)
        {
            return;
        }

        const float MIN = 0.1f;
        const float MAX = 1f;

        float xoffset = Random.Range(MIN, MAX);

        roadBlockRight = GameInfo.player.roadBlockRight;

        PrefabManager.SpawnCoin(new Vector2(roadBlockRight - xoffset, GameInfo.player.transform.position.y + y));
    }
}
