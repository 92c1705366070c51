/*
 * Spawns traffic cars just inside the right road edge, a fixed distance ahead of the player. The
 * shared Spawner timer and chance roll decide when this happens, and a static switch can stop
 * every car spawner at once.
 */
using UnityEngine;

public class CarSpawner : Spawner
{
    /// <summary>
    /// This flag is static, so DisableSpawner stops all car spawners together. Each spawner's Awake
    /// turns the flag back on.
    /// </summary>
    private static bool isEnabled;
    private float y;

    public CarSpawner() { }

    private void Awake()
    {
        isEnabled = true;
        spawnChance = 50;
        minInterval = 0.2f;
        maxInterval = 2f;
        randomSpawnInterval = true;
        y = GameInfo.player.checkLine;
    }

    public static void DisableSpawner()
    {
        isEnabled = false;
    }

    protected override void OnSpawn()
    {
        if (!isEnabled)
        {
            return;
        }

        const float MIN = 0.1f;
        const float MAX = 1f;

        float xoffset = Random.Range(MIN, MAX);

        roadBlockRight = GameInfo.player.roadBlockRight;

        // The x position lands between 0.1 and 1 unit left of the road edge the player last
        // detected. The y position is checkLine units ahead of the player.
        PrefabManager.SpawnCar(new Vector2(roadBlockRight - xoffset, GameInfo.player.transform.position.y + y));
    }
}
