/*
 * Whole-level scenarios driven through Play: each test boots a fresh run with chosen saved
 * settings, then steps 60 frames a second and steers through keys, clicks and direct edits of game
 * state. They cover the firetruck warning and chase, the landmark pickup and the saving that
 * follows a completed level, the ramp and completion menu, the next country, the death menu,
 * pausing, sound settings and erasing settings. The helpers wait for spawned clones, steer toward
 * a target, read menu texts and kill the rider by dropping a car onto it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Steps frames with Play.Safe until an object of that name exists or max runs out (max 3.1
    /// gives at most 186 frames), then returns it, or null if it never came.
    /// </summary>
    static GameObject Await(string name, float max)
    {
        Play.RunUntil(() => Play.Find(name) != null, max, Play.Safe);
        return Play.Find(name);
    }

    /// <summary>
    /// Before each frame, holds D while the target is more than 0.05 to the right and A while it is
    /// more than 0.05 to the left, so the rider lines up on the target's x; gives up after 6 s (360
    /// frames).
    /// </summary>
    static void RideTo(GameObject target, Func<bool> until)
    {
        Play.RunUntil(until, 6f, () =>
        {
            Play.Safe();
            float dx = target.transform.position.x - Play.Player.transform.position.x;
            Input.SetKey(KeyCode.D, dx > 0.05f);
            Input.SetKey(KeyCode.A, dx < -0.05f);
        });
    }

    /// <summary>
    /// Transform.Find looks only at direct children, so the text must sit on a child of the menu
    /// itself; a missing child throws.
    /// </summary>
    static string Shown(GameObject menu, string name)
    {
        return menu.transform.Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// One frame after the car appears on the rider is enough for the hit to register in the tests
    /// that use this.
    /// </summary>
    static void Die()
    {
        PrefabManager.SpawnCar(Play.Player.transform.position);
        Play.Run(1f / 60f);
    }

    [Fact]
    public void FiretruckComesFromBehindAfterWarning()
    {
        // sfx=1 is saved, so sounds are written to Play.Output and the siren can be checked.
        Player p = Play.Boot("sfx=1");
        Image sign = Play.Find("Warning").GetComponent<Image>();
        // A sign alpha above 0 marks the start of the warning; the wait allows up to 36 s.
        Play.RunUntil(() => sign.color.a > 0f, 36f, Play.Safe);
        float warned = Time.time;
        Sprite first = sign.sprite;
        // 0.35 s is 21 frames, after which the sign must be mostly opaque and showing another
        // sprite.
        Play.Run(0.35f, Play.Safe);
        Assert.InRange(warned, 20f, 35f);
        Assert.True(sign.color.a > 0.5f && sign.sprite != first);
        GameObject truck = Await("Firetruck(Clone)", 3.1f);
        float came = Time.time;
        // The truck follows the warning after 3 s, give or take three frames.
        Assert.InRange(came - warned, 2.95f, 3.05f);
        // About 5 units below the rider, so it comes from behind.
        Assert.InRange(truck.transform.position.y - p.transform.position.y, -5.05f, -4.95f);
        Assert.Contains("sound: siren", Play.Output.ToString());
        Vector3 at = truck.transform.position;
        // A car 0.8 ahead of the truck must be marked to dodge after a single frame.
        PrefabManager.SpawnCar(new Vector3(at.x, at.y + 0.8f, 0f));
        Car car = Play.Find("Car(Clone)").GetComponent<Car>();
        Play.Run(1f / 60f, Play.Safe);
        Assert.True(car.shouldDodge);
        AudioSource siren = truck.GetComponent<AudioSource>();
        float far = siren.volume;
        HashSet<string> lights = new HashSet<string>();
        Play.Run(3f, () =>
        {
            Play.Safe();
            lights.Add(truck.GetComponent<SpriteRenderer>().sprite.name);
        });
        // Over 3 s of approach the siren gets at least 0.2 louder and the lights switch between
        // exactly two sprites.
        Assert.True(siren.volume > far + 0.2f);
        Assert.Equal(2, lights.Count);
        // The fade starts when alpha drops below 1 and must reach 0 within 0.6 s more, about 7.5
        // to 8.1 s after the truck came.
        Play.RunUntil(() => sign.color.a < 1f, 6f, Play.Safe);
        Play.RunUntil(() => sign.color.a == 0f, 0.6f, Play.Safe);
        Assert.InRange(Time.time - came, 7.5f, 8.1f);
        Assert.Equal(0f, sign.color.a);
        // Play.Safe keeps energy full, so the rider's death within 2 s can only come from the
        // truck placed 0.8 behind.
        truck.transform.position = p.transform.position - new Vector3(0f, 0.8f, 0f);
        Assert.True(Play.RunUntil(() => p.health <= 0, 2f, Play.Safe));
    }

    [Fact]
    public void LandmarkPickedAndRampReachedIsSaved()
    {
        // Country is saved as ",1,2" up to ",31", 31 entries; the test then expects the landmark
        // for index 0 and nextLevel 32 after the level.
        Player p = Play.Boot("Country=" + string.Concat(Enumerable.Range(1, 31).Select(i => "," + i)));
        // Keeps a firetruck from ending the run during the wait of up to 35 s.
        Play.Find("Spawners").GetComponent<FiretruckSpawner>().enabled = false;
        GameObject landmark = Await("MonumentPickup(Clone)", 35f);
        Assert.Equal("Monuments/Schlossberg", landmark.GetComponent<SpriteRenderer>().sprite.name);
        landmark.transform.position = p.transform.position + new Vector3(0f, 0.3f, 0f);
        Play.Run(0.3f, Play.Safe);
        // At distance 100 the ramp appears within 0.1 s (6 frames).
        p.distanceTravelled = 100f;
        RideTo(Await("Ramp(Clone)", 0.1f), () => Play.Find("levelCompletedCanvas(Clone)") != null);
        Assert.True(MonumentManager.HasCollectedMonument(0));
        Assert.Equal("1", Play.Text("Unlocked"));
        Assert.Equal(32, PlayerPrefs.GetInt("nextLevel"));
    }

    [Fact]
    public void RampAtTheEndCompletesTheLevel()
    {
        Player p = Play.Boot();
        // With 95 travelled, no car may exist after 2 s, even though the spawner is left running
        // here.
        p.distanceTravelled = 95f;
        Play.Run(2f);
        Assert.Null(Play.Find("Car(Clone)"));
        // This coin makes the menu's Coins read 1.
        PrefabManager.SpawnCoin(p.transform.position + new Vector3(0f, 0.3f, 0f));
        p.distanceTravelled = 100f;
        GameObject ramp = Await("Ramp(Clone)", 0.1f);
        Assert.True(ramp.transform.position.y > p.transform.position.y + 3f);
        // The rider's BoxCollider2D switching off marks the moment it reaches the ramp.
        RideTo(ramp, () => !p.GetComponent<BoxCollider2D>().enabled);
        float reached = Time.time;
        GameObject menu = Await("levelCompletedCanvas(Clone)", 2.5f);
        // The menu follows about 1.9 s after the ramp.
        Assert.InRange(Time.time - reached, 1.85f, 1.95f);
        Assert.Equal(LevelManager.nextCountry.Name, Shown(menu, "Country"));
        Assert.Equal(p.DistanceTravelled.ToString(), Shown(menu, "Distance"));
        Assert.Equal("1", Shown(menu, "Coins"));
        Assert.Equal("0", Shown(menu, "Unlocked"));
        // After a fresh boot, TestButton opens the completion menu at once.
        Play.Boot();
        Play.Click("TestButton");
        Assert.NotNull(Play.Find("levelCompletedCanvas(Clone)"));
    }

    [Fact]
    public void NextLoadsTheNextCountryFaster()
    {
        Play.Boot();
        Play.Click("TestButton");
        Play.Click("Next");
        Play.Run(2.1f, Play.Safe);
        Country country = CountryManager.currentCountry;
        // Grass uses the plain "Tree" prefab; any other style lowercases its name, so Tundra gives
        // "Biomes/Tree-tundra".
        string biome = country.biomeStyle == BiomeStyle.Grass ? "Tree" : "Biomes/Tree-" + country.biomeStyle.ToString().ToLower();
        // The saved speed rises to 1.1, checked to three decimals.
        Assert.Equal(1.1f, PlayerPrefs.GetFloat("GameSpeed"), 3);
        Assert.Equal("LoadMap", Engine.SceneName);
        Assert.Equal(PlayerPrefs.GetInt("nextLevel"), country.index);
        Assert.Equal(LevelManager.nextCountry.Name, country.Name);
        Assert.Equal(country.biomeStyle, BiomeManager.currentStyle);
        Assert.Equal(country.Name, Play.Text("Country"));
        // Same instance: the tree prefab must be the registered asset, not a copy.
        Assert.Same(Resources.Load(biome), PrefabManager.treeObject);
        Assert.NotNull(Play.Find(PrefabManager.treeObject.name + "(Clone)"));
    }

    [Fact]
    public void DeathPausesAndShowsTheMenuAfterTwoSeconds()
    {
        // Both sfx and bgm are on, so the death sound and the music can be checked.
        Player p = Play.Boot("sfx=1\nbgm=1");
        Play.Run(1f);
        Die();
        Assert.Contains("sound: death", Play.Output.ToString());
        Assert.Equal(0f, Play.Find("Music").GetComponent<AudioSource>().volume);
        // With timeScale 0 the Time stub's deltaTime is 0, so the two-second delay before the menu
        // has to come from real time.
        Assert.Equal(0f, Time.timeScale);
        // At 1.9 s there is no menu yet but the overlay is mostly opaque; by 2.1 s the menu is
        // there.
        Play.Run(1.9f);
        Assert.Null(Play.Find("deathCanvas(Clone)"));
        Assert.True(Play.Find("Overlay").GetComponent<Image>().color.a > 0.5f);
        Play.Run(0.2f);
        GameObject menu = Play.Find("deathCanvas(Clone)");
        // Austria is the country shown when no nextLevel is saved.
        Assert.Equal("Austria", Shown(menu, "Country"));
        Assert.Equal(GameInfo.score.ToString(), Shown(menu, "Coins"));
        Assert.Equal(p.DistanceTravelled.ToString(), Shown(menu, "Distance"));
        Assert.Equal("0", Shown(menu, "Unlocked"));
    }

    [Fact]
    public void DeathMenuRestartsAndQuits()
    {
        Player p = Play.Boot("GameSpeed=1.3");
        Die();
        Play.Run(2.1f);
        Play.Click("Restart");
        Play.Run(0.5f);
        // Restarting puts the saved speed of 1.3 back to 1.
        Assert.Equal(1f, PlayerPrefs.GetFloat("GameSpeed"));
        Assert.Equal("Scene1", Engine.SceneName);
        Assert.NotSame(p, Play.Player);
        // A new Player object exists, the run is on, and it covers more than 0.5 in 0.5 s.
        Assert.True(GameInfo.bGameInProgress && Play.Player.distanceTravelled > 0.5f);
        Die();
        Play.Run(2.1f);
        Play.Click("Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PauseButtonStopsAndResumes()
    {
        Player p = Play.Boot();
        Play.Run(0.5f);
        Play.Click("Pause");
        // One frame lets the pause take effect before the reference height is read.
        Play.Run(1f / 60f);
        float y = p.transform.position.y;
        Play.Run(0.5f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(y, p.transform.position.y);
        Play.Click("Pause");
        Play.Run(0.5f);
        Assert.True(p.transform.position.y > y + 0.5f);
    }

    [Fact]
    public void SoundOnlyWithSavedSettings()
    {
        // The same run with sfx and bgm saved, then with no prefs file: each sound plays only in
        // the first pass, while the coin scores in both.
        foreach (string prefs in new[] { "sfx=1\nbgm=1", null })
        {
            Player p = Play.Boot(prefs);
            PrefabManager.SpawnCoin(p.transform.position + new Vector3(0f, 0.3f, 0f));
            // A firetruck placed 5 units behind starts its siren.
            Play.Ahead("Firetruck", -5f);
            Play.Run(0.3f);
            Assert.Equal(1, GameInfo.score);
            Assert.Equal(prefs != null, Play.Output.ToString().Contains("sound: siren"));
            Assert.Equal(prefs != null, Play.Output.ToString().Contains("sound: music"));
            AudioSource music = Play.Find("Music").GetComponent<AudioSource>();
            // With bgm on, the music source loops the MusicManager's clip.
            Assert.Equal(prefs != null, music.loop && music.clip == Play.Find("Music").GetComponent<MusicManager>().music);
            Assert.Equal(prefs != null, Play.Output.ToString().Contains("sound: coin"));
        }
    }

    [Fact]
    public void DelMonumentForgetsAllSettings()
    {
        Play.Boot("sfx=1\nbgm=1\nGameSpeed=1.2\nnextLevel=5\nCountry=,5");
        // Afterwards none of the listed keys may remain, so reloading Scene1 falls back to
        // Austria.
        MonumentManager.DelMonument();
        foreach (string key in new[] { "Country", "GameSpeed", "nextLevel", "sfx" })
        {
            Assert.False(PlayerPrefs.HasKey(key));
        }
        Engine.LoadScene("Scene1");
        Play.Run(0.1f);
        Assert.Equal("Austria", Play.Text("Country"));
    }
}
