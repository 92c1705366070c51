  /*
   * Ends the level when the player reaches the ramp. The camera stops following, the player's box
   * collider is turned off, a monument is recorded for the current country if one was picked up,
   * and 1.9 seconds later the level is stopped.
   */
  using UnityEngine;
using System.Collections;

/// <summary>
/// Controls how the player handles a ramp interaction.
/// </summary>
public class Ramp : MonoBehaviour
{
    private GameObject camera;

    public Ramp() { }

    private void Start()
    {
        camera = GameObject.FindGameObjectWithTag("MainCamera");
    }

    private void Update() { }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // The finish delay starts first. The camera and collider changes after it take effect
            // in this same frame, while the player keeps moving on screen.
            StartCoroutine(PlayerFinish());

            camera.GetComponent<PlayerFollow>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            if (MonumentSpawner.collectedMonument)
            {
                MonumentManager.AddMonument(CountryManager.currentCountry);
            }
        }
    }

    private IEnumerator PlayerFinish()
    {
        yield return new WaitForSeconds(1.9f);

        LevelManager.StopCurrentLevel(true);
    }
}
