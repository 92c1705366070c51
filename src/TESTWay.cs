/*
 * A road trigger that spawns the next road piece 3 units above itself when the player passes
 * through it, shifted sideways by the left or right flag. The trigger destroys itself after 7
 * seconds.
 */
using UnityEngine;

public class TESTWay : MonoBehaviour 
{
    public bool left;
    public bool right;

    private float offset;

    private float timer = 7f;

    public TESTWay() { }

	private void Awake()
	{
	    // If both flags are set, right wins with +0.51. With neither set, the offset stays 0.
	    if (left)
	    {
	        offset = -0.51f;
	    }

	    if (right)
	    {
            offset = 0.51f;
	    }
	}

    private void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // While a fire truck is active, only straight road is spawned.
            if (GameInfo.bFireTruckActive)
            {
                PrefabManager.SpawnRoad(new Vector2(transform.position.x + offset, transform.position.y + 3f));
            }
            else
            {
                // The integer roll gives 0 to 3. A 1 spawns a left road, a 2 spawns a right road,
                // and 0 or 3 spawn a straight road, so straight road comes up half the time.
                switch (Random.Range(0, 4))
                {
                    case 1:
                        PrefabManager.SpawnRoadLeft(new Vector2(transform.position.x + offset, transform.position.y + 3f));
                        break;
                    case 2:
                        PrefabManager.SpawnRoadRight(new Vector2(transform.position.x + offset, transform.position.y + 3f));
                        break;
                    default:
                        PrefabManager.SpawnRoad(new Vector2(transform.position.x + offset, transform.position.y + 3f));
                        break;
                }
            }
        }
    }
}
