/*
 * Drives one traffic car: each frame it moves along its own up axis, matches the pace of any car
 * just ahead, and shifts sideways while a fire truck tells it to dodge. Touching the player deals
 * 100 damage, and touching an object whose tag starts with "block" stops the dodge.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
    private Random random;
    public float speed = 15f;
    public bool shouldDodge;
    public bool dodgeLeft;

    private float extraSpeed = 5f;

    private float timer = 17f;
    private float dodgeSpeed = 0.7f;

    public Car() { }

    public void Awake()
    {
    	// The speed is negative, so dividing -transform.up by it moves the car along transform.up.
    	// A larger magnitude gives slower motion: at -10 with extraSpeed 5, the car moves 0.5
    	// units per second.
    	speed = Random.Range(-7, -20);
    }

    private void Update()
    {
        // RayCheck runs before the move, so a speed copied from the car ahead is used this same
        // frame.
        RayCheck();

        transform.position += (-transform.up / speed) * Time.deltaTime * extraSpeed;
        timer -= Time.deltaTime;
        DodgeTruck();
    }

    /// <summary>
    /// This moves the car sideways at 0.7 units per second for as long as shouldDodge is set.
    /// Firetruck sets shouldDodge and dodgeLeft when a car enters its trigger.
    /// </summary>
    private void DodgeTruck()
    {
        if (!shouldDodge)
        {
            return;
        }

        if (dodgeLeft)
        {
            transform.position += -transform.right * dodgeSpeed * Time.deltaTime;
        }

        else
        {
            transform.position += transform.right * dodgeSpeed * Time.deltaTime;
        }
    }

	private void OnCollisionEnter2D(Collision2D coll)
	{
        if (coll.gameObject.tag == "Player")
		{
            coll.gameObject.GetComponent<Player>().TakeDamage(100);
		}
        else if (coll.gameObject.tag.StartsWith("block"))
        {
            shouldDodge = false;
        }
	}

	/// <summary>
	/// Two rays of length 0.35 point upward from 0.09 left and right of the centre. If either hits
	/// a car, this car takes that car's speed, so it follows at the same pace. If both hit cars,
	/// the right-hand hit is applied last and wins.
	/// </summary>
	private void RayCheck()
	{
        const float length = 0.35f;
        Vector2 leftDown = new Vector2(transform.position.x - 0.09f, transform.position.y);
        Vector2 rightDown = new Vector2(transform.position.x + 0.09f, transform.position.y);

        Debug.DrawRay(leftDown, transform.up * length, Color.blue);
        Debug.DrawRay(rightDown, transform.up * length, Color.blue);

        try
        {
            RaycastHit2D rayHitDown = Physics2D.Raycast(leftDown, Vector2.up, length);
            if (rayHitDown.collider.tag == "Car")
            {
                speed = rayHitDown.transform.gameObject.GetComponent<Car>().speed;
            }
        }

        catch (System.Exception) { }

        try
        {
            RaycastHit2D rayHitDown = Physics2D.Raycast(rightDown, Vector2.up, length);
            if (rayHitDown.collider.tag == "Car")
            {
                speed = rayHitDown.transform.gameObject.GetComponent<Car>().speed;
            }
        }

        catch (System.Exception) { }
	}
}
