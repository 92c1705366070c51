/*
 * At random intervals of 4 to 9 seconds, rolls a chance to spawn a power-up at the player's check
 * line, 0.1 to 1 units left of the right road edge.
 */
using UnityEngine;

public class PickupSpawner : SpawnController {

    public float nextCheck;

    public float minInterval = 4;
    public float maxInterval = 9;
    [Range(1f, 100f)]
    public int spawnChance = 20;

    float startX;
    float y;

    void Start()
    {
        y = GameInfo.player.checkLine;
        nextCheck = Time.time + Random.Range(minInterval, maxInterval);
        startX = GameInfo.player.transform.position.x;
    }

    void Update()
    {

        if (Time.time >= nextCheck)
        {
            OnTimerElapsed();

            nextCheck = Time.time + Random.Range(minInterval, maxInterval);
        }
    }

    public void OnTimerElapsed()
    {
        int randomChance = Random.Range(0, 100);

        // Random.Range(0, 100) yields 0 to 99, and only rolls above spawnChance skip, so
        // spawnChance 20 spawns on 21 of 100 rolls.
        if (randomChance > spawnChance) return;
        
        float xoffset = Random.Range(0.1f, 1f);
        roadBlockRight = GameInfo.player.roadBlockRight;
        PrefabManager.SpawnPowerup(new Vector2(roadBlockRight - xoffset, GameInfo.player.transform.position.y + y));
    }
}
