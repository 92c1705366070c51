/*
 * Destroys its own game object on the first frame in which the game is no longer in progress.
 */
using UnityEngine;

public class DestroyAtEnd : MonoBehaviour
{
    public DestroyAtEnd() { }

    private void Update()
    {
        if (!GameInfo.bGameInProgress)
        {
            Destroy(gameObject);
        }
    }
}
