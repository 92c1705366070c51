/*
 * Base for timed random spawners. A countdown that starts at spawnInterval, or at a random value
 * between minInterval and maxInterval, triggers a percentage roll, and only a successful roll
 * resets the timer and calls OnSpawn.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    protected float timeRemaining;
    protected float spawnInterval = 20f;
    protected float spawnChance = 100f;
    protected float minInterval = 1f;
    protected float maxInterval = 3f;
    protected bool randomSpawnInterval = false;
    protected float roadBlockRight;
    protected float roadBlockLeft;

    public Spawner() { }

    /// <summary>
    /// Subclasses set these fields in Awake, which runs before this Start, so their interval
    /// settings apply to the first countdown.
    /// </summary>
    protected virtual void Start()
    {
        if (randomSpawnInterval)
        {
            spawnInterval = Random.Range(minInterval, maxInterval);
        }

        timeRemaining = spawnInterval;
    }

    private void Update()
    {
        timeRemaining -= Time.deltaTime;
        if (timeRemaining > 0)
        {
            return;
        }

        int random = Random.Range(0, 100);
        // A failed roll leaves the timer expired, so the roll is made again every frame until one
        // succeeds. With spawnChance 50, each of those frames spawns with a probability of 51 in
        // 100.
        if (random > spawnChance)
        {
            return;
        }

        if (randomSpawnInterval)
        {
            spawnInterval = Random.Range(minInterval, maxInterval);
        }

        timeRemaining = spawnInterval;

        OnSpawn();
    }

    protected virtual void OnSpawn() { }
}
