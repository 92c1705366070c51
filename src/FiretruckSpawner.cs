/*
 * Counts down a random 20 to 35 seconds, then runs a coroutine that raises the warning sign and
 * flags the fire truck as active. Three seconds later it spawns one truck near the right road
 * edge, and after another 7.5 seconds it clears the flag and the warning. The component then
 * removes itself, so each instance sends one truck.
 */
using UnityEngine;
using System.Collections;

public class FiretruckSpawner : MonoBehaviour {

    GameObject fireTruck;
    const float maxInterval = 35.0f;
    const float minInterval = 20.0f;

    float timeRemaining;

    bool coroutineStarted;

    GameObject spawnedObject;


    void Awake()
    {
        fireTruck = Resources.Load("Firetruck") as GameObject;
        timeRemaining = Random.Range(minInterval, maxInterval);
    }
    // Update is called once per frame
    void Update () {

        // Once the coroutine has begun the countdown stops, so it cannot be started twice.
        if (coroutineStarted) return;
        timeRemaining -= Time.deltaTime;

        if (timeRemaining <= 0)
        {

            coroutineStarted = true;
            StartCoroutine(SpawnFireTruck());
        }
    }

    IEnumerator SpawnFireTruck()
    {
        
        GameInfo.bFireTruckActive = true;
        WarningSign.EnableWarning();
        yield return new WaitForSeconds(3.0f);
        
        spawnedObject = Instantiate(fireTruck, new Vector3(GameInfo.player.roadBlockRight - 0.55f, GameInfo.player.transform.position.y - 5, GameInfo.player.transform.position.z), Quaternion.identity);

        yield return new WaitForSeconds(7.5f);

        GameInfo.bFireTruckActive = false;
        WarningSign.DisableWarning();
        Destroy(this);
        
    }
}
