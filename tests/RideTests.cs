/*
 * Riding checks on a fresh boot: the saved country and its biome, forward speed and energy drain,
 * steering by keys, on-screen buttons and tilt, road and scenery spawning, cars, energy display
 * and pickups, coins, the helmet and the four powerups. Helpers find scene objects by component,
 * spawn cars relative to the rider, test for road tiles at a spot, measure half a second of
 * sideways movement and press a key for one frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class RideTests
{
    static GameObject[] With<T>()
    {
        return Engine.SceneObjects().Where(go => go.GetComponent<T>() != null).ToArray();
    }

    /// <summary>
    /// Takes the last Car in SceneObjects order as the one just spawned.
    /// </summary>
    static Car SpawnCar(float dx, float dy)
    {
        PrefabManager.SpawnCar(Play.Player.transform.position + new Vector3(dx, dy, 0f));
        return With<Car>().Last().GetComponent<Car>();
    }

    static bool RoadAt(float x, float y)
    {
        // Matches a road tile whose position is within 0.01 of the spot on both axes.
        return With<TESTWay>().Any(go => Mathf.Abs(go.transform.position.x - x) < 0.01f && Mathf.Abs(go.transform.position.y - y) < 0.01f);
    }

    static void Moves(Player p, float dx)
    {
        float x = p.transform.position.x;
        Play.Run(0.5f);
        // The x change over 30 frames must be within 0.05 of dx.
        Assert.Equal(x + dx, p.transform.position.x, 0.05);
    }

    /// <summary>
    /// Held for exactly one frame, so the key counts as a press, not a hold.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Play.Run(1f / 60f);
        Input.SetKey(key, false);
    }

    static GameObject Powerup()
    {
        string[] names = { "LightningBoltPickup", "LuckyStarPickup", "StopwatchPickup", "SodacanPickup" };
        // Returns the first pickup found, in this order.
        return names.Select(n => Play.Find(n + "(Clone)")).FirstOrDefault(go => go != null);
    }

    [Fact]
    public void StartsInTheSavedCountry()
    {
        Play.Boot();
        Assert.True(GameInfo.bGameInProgress);
        Assert.Equal("Score: 0", GameInfo.scoreDisplay.text);
        Assert.Equal("Austria", CountryManager.currentCountry.Name);
        Assert.Equal("Austria", Play.Text("Country"));
        Assert.Equal(BiomeStyle.Tundra, BiomeManager.currentStyle);
        Assert.NotNull(Play.Find("Way-tundra"));
        // nextLevel=3 gives Croatia with the SeaSide biome, where the default boot gives Austria
        // on tundra.
        Play.Boot("nextLevel=3\n");
        Assert.Equal("Croatia", Play.Text("Country"));
        Assert.Equal(BiomeStyle.SeaSide, BiomeManager.currentStyle);
        Assert.NotNull(Play.Find("Way-seaside"));
    }

    [Fact]
    public void RidesForwardAndSpeedsUp()
    {
        Player p = Play.Boot();
        CarSpawner.DisableSpawner();
        float d = p.distanceTravelled;
        Play.Run(2);
        // Two seconds at speed should add 2 × speed to the distance, within 0.1.
        Assert.Equal(d + 2 * p.speed, p.distanceTravelled, 0.1);
        Assert.Equal(22, p.energy, 0.1);
        Assert.InRange(Camera.main.transform.position.y - p.transform.position.y, 0.5f, 1f);
        // 50 travelled shows as 50%, so the level runs to 100, as in the ramp tests; the label
        // lags a frame and may take up to 0.5 s to update.
        p.distanceTravelled = 50;
        Play.Run(1f / 60f);
        Assert.NotEqual("50%", Play.Text("Progress"));
        Play.Run(0.5f);
        Assert.Equal("50%", Play.Text("Progress"));
        // By halfway the time scale has reached 1.05.
        Assert.Equal(1.05, Time.timeScale, 0.005);
    }

    [Fact]
    public void SteersWithKeysButtonsAndTilt()
    {
        Player p = Play.Boot();
        CarSpawner.DisableSpawner();
        foreach (KeyCode key in new[] { KeyCode.D, KeyCode.A, KeyCode.RightArrow, KeyCode.LeftArrow })
        {
            Input.SetKey(key, true);
            // Half a second at dodgeSpeed, right for D and the right arrow, left for A and the
            // left arrow.
            Moves(p, (key == KeyCode.D || key == KeyCode.RightArrow ? 0.5f : -0.5f) * p.dodgeSpeed);
            Input.SetKey(key, false);
        }
        GameObject button = Play.Find("BtnLeft");
        Image image = button.GetComponent<Image>();
        Sprite normal = image.sprite;
        // Pressing the button swaps in its activated sprite and steers left; releasing restores
        // the sprite and stops the movement.
        button.GetComponent<EventTrigger>().OnPointerDown();
        Assert.Same(button.GetComponent<MovementButton>().activatedSprite, image.sprite);
        Moves(p, -0.5f * p.dodgeSpeed);
        button.GetComponent<EventTrigger>().OnPointerUp();
        Assert.Same(normal, image.sprite);
        Moves(p, 0f);
        Input.gyro.gravity = new Vector3(0.2f, 0f, 0f);
        // Tilt steers by gravity x times dodgeSpeedPhone: with 0.2 and a dodgeSpeedPhone of 3,
        // half a second would move 0.3.
        Moves(p, 0.5f * 0.2f * p.dodgeSpeedPhone);
    }

    [Fact]
    public void LaysRoadAheadAndClearsScenery()
    {
        Player p = Play.Boot();
        CarSpawner.DisableSpawner();
        Assert.Equal(0.55, p.roadBlockRight, 0.01);
        GameInfo.bFireTruckActive = true;
        GameObject[] before = With<TESTWay>();
        Vector3 at = p.transform.position;
        PrefabManager.SpawnRoadLeft(at);
        PrefabManager.SpawnRoadRight(at);
        // A tree 4 behind the rider is gone within 1 s, and a new one has appeared by 2.5 s.
        PrefabManager.SpawnTree(at + new Vector3(0f, -4f, 0f));
        Assert.NotNull(Play.Find("Tree-tundra(Clone)"));
        Play.Run(1);
        Assert.Null(Play.Find("Tree-tundra(Clone)"));
        Play.Run(1.5f);
        Assert.NotNull(Play.Find("Tree-tundra(Clone)"));
        foreach (float dx in new[] { -0.51f, 0.51f })
        {
            // Road tiles lie 0.51 either side of the spawn point, 3 and 6 units ahead.
            Assert.True(RoadAt(at.x + dx, at.y + 3f));
            Assert.True(RoadAt(at.x + dx, at.y + 6f));
        }
        // Only tiles that are new and ahead count, and all of them must use the tundra road.
        GameObject[] laid = With<TESTWay>().Except(before).Where(go => go.transform.position.y > at.y).ToArray();
        Assert.True(laid.Length >= 6);
        Assert.All(laid, go => Assert.Equal("Way-tundra(Clone)", go.name));
    }

    [Fact]
    public void CarsDriveFollowAndKill()
    {
        Player p = Play.Boot();
        Assert.True(Play.RunUntil(() => With<Car>().Length > 0, 5));
        CarSpawner.DisableSpawner();
        Car car = With<Car>()[0].GetComponent<Car>();
        Vector3 c = car.transform.position;
        // The first car appears checkLine ahead of the rider, up to one unit left of
        // roadBlockRight, and then moves forward.
        Assert.Equal(p.transform.position.y + p.checkLine, c.y, 0.01);
        Assert.InRange(c.x, p.roadBlockRight - 1f, p.roadBlockRight);
        Play.Run(0.5f);
        Assert.True(car.transform.position.y > c.y);
        UnityEngine.Object.Destroy(car.gameObject);
        // Two cars 0.2 apart in one lane: within 0.1 s the one behind takes the speed of the one
        // ahead.
        Car ahead = SpawnCar(3f, 3f);
        Car behind = SpawnCar(3f, 2.8f);
        ahead.speed = -19;
        behind.speed = -7;
        Play.Run(0.1f);
        Assert.Equal(-19f, behind.speed);
        p.energy = 10;
        // A near miss, not a collision, so energy should rise.
        SpawnCar(0.2f, 0.1f);
        Play.Run(0.5f);
        // 0.5 s of drain alone would leave 9.5
        Assert.True(p.energy > 10f);
        // A car on the rider's exact spot ends the run within 0.1 s.
        SpawnCar(0f, 0f);
        Play.Run(0.1f);
        Assert.False(GameInfo.bGameInProgress);
    }

    [Fact]
    public void EnergyShowsRefillsAndRunsOut()
    {
        Player p = Play.Boot();
        CarSpawner.DisableSpawner();
        EnergyBar bar = Play.Find("EnergyBar").GetComponent<EnergyBar>();
        SpriteRenderer fill = p.bar.GetComponent<SpriteRenderer>();
        Sprite full = fill.sprite;
        // 11 shows the mid sprite, 5 the low one, 13 the full one; the bar's height is energy ×
        // 1.34, so 11 gives 14.74.
        foreach ((float energy, Sprite sprite) in new[] { (11f, bar.midSprite), (5f, bar.lowSprite), (13f, full) })
        {
            p.energy = energy;
            Play.Run(1f / 60f);
            Assert.Equal(energy * 1.34f, p.bar.transform.localScale.y, 0.01);
            Assert.Same(sprite, fill.sprite);
        }
        p.energy = 5;
        Play.Ahead("SodacanPickup");
        // A soda can taken at 5 energy leaves between 10.5 and 11 after 0.2 s.
        Play.Run(0.2f);
        Assert.InRange(p.energy, 10.5f, 11f);
        p.energy = 0;
        // At zero energy the run stops on the next frame.
        Play.Run(1f / 60f);
        Assert.False(GameInfo.bGameInProgress);
    }

    [Fact]
    public void CoinInThePathScores()
    {
        Player p = Play.Boot();
        PrefabManager.SpawnCoin(p.transform.position + new Vector3(0f, 0.3f, 0f));
        Play.Run(0.3f);
        Assert.Equal("Score: 1", Play.Text("ScoreDisplay"));
    }

    [Fact]
    public void HelmetAppearsFromFivePercentUntilWorn()
    {
        Player p = Play.Boot();
        // No helmet pickup appears before 5% of the level; from 5 travelled one must come within
        // 16 s, and none may come while the helmet is worn.
        Play.Run(1, Play.Safe);
        Assert.Null(Play.Find("HelmetPickup(Clone)"));
        p.distanceTravelled = 5;
        Assert.True(Play.RunUntil(() => Play.Find("HelmetPickup(Clone)") != null, 16, Play.Safe));
        Play.Find("HelmetPickup(Clone)").transform.position = p.transform.position + new Vector3(0f, 0.3f, 0f);
        Play.Run(0.2f, Play.Safe);
        Assert.True(p.hasHelmet);
        Assert.True(p.transform.Find("Helmet").gameObject.activeSelf);
        Assert.False(Play.RunUntil(() => Play.Find("HelmetPickup(Clone)") != null, 16, Play.Safe));
    }

    [Fact]
    public void PowerupsGoIntoTheInventoryAndWork()
    {
        Player p = Play.Boot();
        // The first random powerup is either stored or, for the soda can, raises energy from 10 to
        // above 15.
        Assert.True(Play.RunUntil(() => Powerup() != null, 10, Play.Safe));
        Powerup().transform.position = p.transform.position + new Vector3(0f, 0.3f, 0f);
        p.energy = 10;
        Play.Run(0.2f);
        Assert.True(p.inventory.HasItem() || p.energy > 15f);
        Play.Ahead("LightningBoltPickup");
        Play.Run(0.2f, Play.Safe);
        Assert.IsType<LightningBolt>(p.inventory.CurrentItem);
        Assert.NotNull(Play.Find("lightningBolt_hudIcon(Clone)"));
        // Picking the star swaps out the bolt and its HUD icon, so only one item is held.
        Play.Ahead("LuckyStarPickup");
        Play.Run(0.2f, Play.Safe);
        Assert.NotNull(Play.Find("star_hudIcon(Clone)"));
        Assert.Null(Play.Find("lightningBolt_hudIcon(Clone)"));
        // E uses the star: god mode, layer 9 and particles are still on at about 4.5 s and all off
        // by about 5.1 s.
        Press(KeyCode.E);
        GameObject particles = p.transform.Find("Particle System").gameObject;
        Assert.True(p.bGodMode && p.gameObject.layer == 9 && particles.activeSelf);
        Play.Run(4.5f, Play.Safe);
        Assert.True(p.bGodMode);
        Play.Run(0.6f, Play.Safe);
        Assert.False(p.bGodMode || p.gameObject.layer == 9 || particles.activeSelf);
        Play.Ahead("LightningBoltPickup");
        Play.Run(0.2f, Play.Safe);
        p.energy = 10;
        // Space uses the bolt, which fills energy from 10 to 24.
        Press(KeyCode.Space);
        Assert.Equal(24, p.energy, 0.01);
        Play.Ahead("StopwatchPickup");
        Play.Run(0.2f, Play.Safe);
        Assert.NotNull(Play.Find("slowmotion_hudIcon(Clone)"));
        float scale = Time.timeScale;
        // The stopwatch halves the time scale, which climbs back above 0.9 within 8 s.
        Play.Click("UseItem");
        Play.Run(1, Play.Safe);
        Assert.Equal(scale / 2, Time.timeScale, 0.01);
        Assert.True(Play.RunUntil(() => Time.timeScale > 0.9f, 8, Play.Safe));
    }
}
