/*
 * Base for collectibles. 2D collisions with objects that carry a Player component are routed to
 * OnTouch and OnExitTouch, which subclasses override.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public Pickup() { }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Player player = collision.gameObject.GetComponent<Player>();

        if (player == null)
        {
            return;
        }

        OnTouch(player);
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        Player player = collision.gameObject.GetComponent<Player>();

        if (player == null)
        {
            return;
        }

        OnExitTouch(player);
    }

    /// <summary>
    /// Plays the pickup sound through AudioManager.instance. An override that skips the base call
    /// plays no sound.
    /// </summary>
    public virtual void OnTouch(Player player)
    {
		AudioManager.PlaySound(AudioManager.instance.pickupSound);
	}

    public virtual void OnExitTouch(Player player) { }
}
