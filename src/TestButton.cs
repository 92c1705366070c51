/*
 * Ends the current level as a victory whenever StopLevel is called.
 */
using UnityEngine;

public class TestButton : MonoBehaviour {

    public void StopLevel()
    {
        LevelManager.StopCurrentLevel(true);
    }

}
