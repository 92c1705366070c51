/*
 * Each frame copies the player's distance into GameInfo.levelProgress, truncated to an int, so
 * 57.9 becomes 57. At distance 95 it stops car spawning once; at 100 it spawns the ramp, fades out
 * the music over two seconds and removes itself.
 */
using UnityEngine;

public class RampSpawner : MonoBehaviour {

    bool disabledCarSpawner;
    float roadBlockRight;
    float y;
    void Start () {
        y = GameInfo.player.checkLine;
        enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
        GameInfo.levelProgress = (int)GameInfo.player.distanceTravelled;

        if(GameInfo.player.distanceTravelled >= 95 && !disabledCarSpawner)
        {
            disabledCarSpawner = true;
            GameInfo.bFireTruckActive = true;
            CarSpawner.DisableSpawner();
        }

        if (GameInfo.player.distanceTravelled >= 100)
        {
            GameInfo.bFireTruckActive = false;
            Spawn();
        }
	}

    void Spawn()
    {
        MusicManager.StopMusic(2.0f);
        roadBlockRight = GameInfo.player.roadBlockRight;
        PrefabManager.SpawnRamp(new Vector2(roadBlockRight - 0.55f, GameInfo.player.transform.position.y + y));
        Destroy(this);
    }

}
