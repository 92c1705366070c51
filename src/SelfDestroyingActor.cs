/*
 * Destroys its GameObject once GameInfo.mapIndex changes from the value seen at Awake. While a
 * game is in progress and a player exists, it also does so once the main camera rises more than
 * offset above the object.
 */
using UnityEngine;

public class SelfDestroyingActor : MonoBehaviour
{
    private int mapIndex;
    public float offset = 2;

    void Awake()
    {
        mapIndex = GameInfo.mapIndex;
    }

    void Update()
    {
        CheckIsVisible();
    }

    void CheckIsVisible()
    {
        if (GameInfo.mapIndex != mapIndex)
        {
            Destroy(gameObject);
        }

        if (GameInfo.player == null)
            return;

        if (GameInfo.bGameInProgress)
        {
            if (Camera.main.transform.position.y > gameObject.transform.position.y + offset)
                Destroy(gameObject);
        }
    }
}
