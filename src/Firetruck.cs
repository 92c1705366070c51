/*
 * Moves a fire truck up the screen at 3.2 units per second and plays a siren whose volume falls
 * off with vertical distance from the player. Cars that enter its trigger are told to dodge away
 * from its centre line until they leave, and touching the player deals 100 damage. When the game
 * ends, it stops its audio and removes this component.
 */
using UnityEngine;

public class Firetruck : MonoBehaviour
{
    private int mapIndex;

    public AudioClip siren;
    private AudioSource audiosource;

    public float percent;
    private float speed = 3.2f;
    private float timeRemaining = 10f;

    private const float maxDistance = 3f;

    public Firetruck() { }

    private void Awake()
    {
        mapIndex = GameInfo.mapIndex;

        audiosource = GetComponent<AudioSource>();
        // The siren plays only when the "sfx" preference is exactly 1.
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            audiosource.PlayOneShot(siren);
        }
    }

    private void Update()
    {
        if (!GameInfo.bGameInProgress)
        {
            audiosource.Stop();
            // Removing the component stops further Update calls, so the audio is stopped only
            // once.
            DestroyImmediate(this);
            return;
        }

        HandleVolume();
        Move();
    }

    private void HandleVolume()
    {
        if (this == null || gameObject == null)
        {
            return;
        }

        // The vertical gap is capped at 3 and mapped linearly to a volume from 1 down to 0. A gap
        // of 1.5 gives 1 - 1.5/3 = 0.5, and a gap of 3 or more gives silence.
        float distance = Mathf.Abs(GameInfo.player.transform.position.y - transform.position.y);
        percent = Mathf.Min(maxDistance, distance);
        percent = Mathf.Min(1f - (percent / maxDistance), 1f);
        audiosource.volume = percent;
    }

    private void Move()
    {
        if (!GameInfo.bGameInProgress)
        {
            return;
        }
        transform.position += transform.up * speed * Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        Car car = collider.gameObject.GetComponent<Car>();
        if (car == null)
        {
            return;
        }

        // A car at or left of the truck's x dodges left, and a car to the right dodges right, so
        // each car moves away from the truck.
        car.dodgeLeft = car.transform.position.x <= transform.position.x;
        car.shouldDodge = true;
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        Car car = collider.gameObject.GetComponent<Car>();
        if (car == null)
        {
            return;
        }

        // The dodge ends when the car leaves the trigger. A Car also ends its own dodge when it
        // hits an object tagged "block...".
        car.shouldDodge = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<Player>().TakeDamage(100);
        }
    }
}
