/*
 * Rules on the rider's health, energy, helmet, collision layer and items, each checked on a fresh
 * boot with direct changes to the Player and input. A fatal hit with a helmet must leave the rider
 * alive and blinking for a while on layer 9, further hits after death must not open a second menu,
 * and a stopped run must ignore steering and item use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerRuleTests
{
    /// <summary>
    /// Counting by name suffix catches duplicate clones that GameObject.Find would hide.
    /// </summary>
    static int Count(string suffix)
    {
        return Engine.SceneObjects().Count(go => go.name.EndsWith(suffix));
    }

    [Fact]
    public void GodModeIgnoresDamage()
    {
        Player p = Play.Boot();
        p.bGodMode = true;
        p.TakeDamage(100);
        Assert.Equal(100, p.health);
    }

    [Fact]
    public void HelmetTakesFatalHitThenBlinksBackToCars()
    {
        Player p = Play.Boot();
        // Called once, so spawning is disabled and energy starts full but is not topped up again.
        Play.Safe();
        Play.Ahead("HelmetPickup");
        // Ahead puts the pickup 0.3 ahead, so the rider should have it within 60 frames.
        Assert.True(Play.RunUntil(() => p.hasHelmet, 1f));
        p.energy = 5f;
        PrefabManager.SpawnCar(p.transform.position);
        // Two frames after the hit the helmet has come off as a Helmet clone, health is still 100,
        // energy is refilled above 23, the rider is on layer 9 and the run goes on.
        Play.Run(2f / 60f);
        Assert.NotNull(Play.Find("Helmet(Clone)"));
        Assert.Equal(100, p.health);
        Assert.True(p.energy > 23f);
        Assert.Equal(9, p.gameObject.layer);
        Assert.True(GameInfo.bGameInProgress);
        // Layer 9 still holds about 2.13 s after the hit and has ended by about 2.53 s.
        Play.Run(2.1f);
        Assert.Equal(9, p.gameObject.layer);
        Play.Run(0.4f);
        Assert.Equal(0, p.gameObject.layer);
    }

    [Fact]
    public void DeathIsEnteredOnceDespiteFurtherHits()
    {
        Player p = Play.Boot();
        Play.Safe();
        // Three fatal hits over 3 s must still give exactly one death menu.
        p.TakeDamage(100);
        Play.Run(1f);
        p.TakeDamage(100);
        Play.Run(1.5f);
        p.TakeDamage(100);
        Play.Run(0.5f);
        Assert.Equal(1, Count("deathCanvas(Clone)"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EnergyIsClippedAt24()
    {
        Player p = Play.Boot();
        Play.Safe();
        p.energy = 30f;
        Play.Run(1f / 60f);
        // 30 is cut to 24, less at most one frame's drain.
        Assert.InRange(p.energy, 23.9f, 24f);
    }

    [Fact]
    public void NothingMovesOnceTheRunIsOver()
    {
        Player p = Play.Boot();
        Play.Safe();
        GameInfo.bGameInProgress = false;
        Vector3 at = p.transform.position;
        float distance = p.distanceTravelled;
        // Keys and tilt are both set, and neither may move the rider while the run is stopped.
        Input.SetKey(KeyCode.D, true);
        Input.gyro.gravity = new Vector3(0.5f, 0f, 0f);
        Play.Run(0.5f);
        Assert.Equal(at, p.transform.position);
        Assert.Equal(distance, p.distanceTravelled);
    }

    [Fact]
    public void UseItemWithoutItemOrRunChangesNothing()
    {
        Player p = Play.Boot();
        Play.Safe();
        Play.Click("UseItem");
        Assert.False(p.inventory.HasItem(new LightningBolt()));
        Play.Ahead("LightningBoltPickup");
        Assert.True(Play.RunUntil(() => p.inventory.HasItem(), 1f));
        p.energy = 10f;
        GameInfo.bGameInProgress = false;
        // With the run stopped the bolt stays stored: energy stays at 10 and one HUD icon remains.
        Play.Click("UseItem");
        Play.Run(1f / 60f);
        Assert.IsType<LightningBolt>(p.inventory.CurrentItem);
        Assert.Equal(10f, p.energy);
        Assert.Equal(1, Count("_hudIcon(Clone)"));
    }
}
