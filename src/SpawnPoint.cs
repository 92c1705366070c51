/*
 * On Start, moves GameInfo.player to this point, turns god mode off and marks the game as in
 * progress. The player must already be set.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    public SpawnPoint()
    {

    }

    public void Start()
    {
        GameInfo.player.bGodMode = false;
        GameInfo.player.transform.position = gameObject.transform.position;
        GameInfo.bGameInProgress = true;
    }
}
