/*
 * Every two seconds, spawns a tree at the player's check line on a randomly chosen side of the
 * right road edge.
 */
using UnityEngine;

public class TreeSpawner : SpawnController {

    bool bLeftSide;

    float y;

    Vector3 spawnLocation;

    public float timer = 2;

    void Update()
    {
        timer -= Time.deltaTime;
        CheckSpawnTree();
    }

    private void CheckSpawnTree()
    {
        if (timer >= 0) return;
        // The timer is reset to 2 rather than having 2 added, so any overshoot past zero is
        // dropped.
        timer = 2;

        bLeftSide = RandomizeBool();
        PrefabManager.SpawnTree(CreateSpawnLocation());
    }

    bool RandomizeBool()
    {
        return Random.Range(0, 100) >= 50;
    }

    Vector3 CreateSpawnLocation()
    {
        y = GameInfo.player.checkLine;
        roadBlockRight = GameInfo.player.roadBlockRight;

        if (roadBlockRight == 0)
            roadBlockRight = 0.6f;
        else if (roadBlockLeft == 0)
            roadBlockLeft = 0.6f;

        // A zero road edge is replaced by 0.6 first. With roadBlockRight 2, a true flag gives x
        // 2.1 and a false flag gives x 0.9.
        if (bLeftSide)
        {
            spawnLocation = new Vector3(roadBlockRight + 0.1f, GameInfo.player.transform.position.y + y, 0);
        }
        else
        {
            spawnLocation = new Vector3(roadBlockRight - 1.1f, GameInfo.player.transform.position.y + y, 0);
        }

        return spawnLocation; 
    }

}
