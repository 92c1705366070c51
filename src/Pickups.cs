/*
 * Defines the pickup kinds that react when the player touches them. Each one applies its effect in
 * OnTouch and then destroys its own game object, so it can be collected only once.
 */
using UnityEngine;

public class CoinPickup : Pickup
{
    public AudioClip pickupSound;

    public CoinPickup() { }

    public override void OnTouch(Player player)
    {
        // The score is increased before it is shown: a score of 4 becomes 5, and the display reads
        // "Score: 5".
        GameInfo.scoreDisplay.text = "Score: " + ++GameInfo.score;
        AudioManager.PlaySound(pickupSound);
        Destroy(gameObject);
    }
}

public class HelmetPickup : Pickup
{
    public HelmetPickup() { }

    public override void OnTouch(Player player)
    {
        player.AddHelmet();
        Destroy(gameObject);
    }
}

public class LightningBoltPickup : Pickup
{
    public LightningBoltPickup() { }

    public override void OnTouch(Player player)
    {
        base.OnTouch(player);

        // A new item instance goes to the touching player's inventory, where it waits until
        // UseItem is called.
        player.inventory.AddItem(new LightningBolt());
        Destroy(gameObject);
    }
}


public class LuckyStarPickup : Pickup
{
    public LuckyStarPickup() { }

    public override void OnTouch(Player player)
    {
        base.OnTouch(player);

        player.inventory.AddItem(new LuckyStar());
        Destroy(gameObject);
    }
}

public class MonumentPickup : Pickup
{
    public AudioClip pickupSound;

    public MonumentPickup() { }

    public override void OnTouch(Player player)
    {
        AudioManager.PlaySound(pickupSound);
        // This static flag is read by Ramp at the end of the level to decide whether the current
        // country's monument is recorded.
        MonumentSpawner.collectedMonument = true;
        Destroy(gameObject);
    }
}

public class SodacanPickup : Pickup
{
    public SodacanPickup() { }

    public override void OnTouch(Player player)
    {
        AudioManager.PlaySound(AudioManager.instance.sodacanActivate);
        // Energy can pass 24 here for one frame. Player clamps it back on its next Update, so 20 +
        // 6 ends as 24.
        GameInfo.player.energy += 6;
        Destroy(gameObject);
    }
}

public class StopwatchPickup : Pickup
{
    public StopwatchPickup() { }

    public override void OnTouch(Player player)
    {
        base.OnTouch(player);

        player.inventory.AddItem(new Stopwatch());
        Destroy(gameObject);
    }
}
