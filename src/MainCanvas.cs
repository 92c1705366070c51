/*
 * Registers its GameObject as GameInfo.canvas on Awake and forwards the pause button to
 * TimeScaler.
 */
using UnityEngine;

public class MainCanvas : MonoBehaviour {

    public MainCanvas() { }

    void Awake()
    {
        GameInfo.canvas = gameObject;
    }

    public void pausemenu()
    {
        TimeScaler.TogglePause();
    }

}
