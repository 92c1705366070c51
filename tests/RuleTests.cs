/*
 * Tests game rules through the Play harness: state machine transitions, monuments saved in
 * PlayerPrefs, random country choice, the time scale, weighted random choice and biome prefab
 * swaps. Most tests first call Play.Boot, which can take saved prefs as text such as
 * "Country=,11\n". Play.Run then advances the game by the given frame time. Probe counts each
 * state callback, so tests can check how often the machine called it.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class RuleTests
{
    class Probe : State
    {
        public int enters, leaves, updates, keys;

        /// <summary>
        /// Calls the base method before counting, so any base entry behaviour still runs.
        /// </summary>
        public override void OnStateEnter(object owner)
        {
            base.OnStateEnter(owner);
            enters++;
        }

        public override void OnStateLeave(State next)
        {
            leaves++;
        }

        public override void Update()
        {
            updates++;
        }

        public override void OnKeyDown(KeyCode key)
        {
            keys++;
        }
    }

    /// <summary>
    /// Looks up the TimeScaler on the object named GameController that Play.Boot created.
    /// </summary>
    static TimeScaler Scaler()
    {
        return Play.Find("GameController").GetComponent<TimeScaler>();
    }

    [Fact]
    public void StateMachineEntersFirstStateOnlyAndReverts()
    {
        StateMachine sm = new StateMachine(new object());
        Probe a = new Probe(), b = new Probe();
        // The first state has nothing to leave, so no leave call and no previous state are
        // expected.
        sm.ChangeState(a);
        Assert.Equal(0, a.leaves);
        Assert.Null(sm.prevState);
        sm.ChangeState(b);
        // Reverting re-enters a, giving it two enters, and b leaves once and becomes the previous
        // state.
        sm.RevertState();
        Assert.Same(a, sm.currentState);
        Assert.Same(b, sm.prevState);
        Assert.Equal(2, a.enters);
        Assert.Equal(1, b.leaves);
    }

    [Fact]
    public void RegisteredMachineGetsUpdatesAndHeldKeys()
    {
        Play.Boot();
        Probe probe = new Probe();
        // The machine is never stored, yet one Play.Run frame must still give its state one Update
        // and one OnKeyDown for the held Escape key.
        new StateMachine(new object()).ChangeState(probe);
        Input.SetKey(KeyCode.Escape, true);
        Play.Run(1f / 60f);
        Assert.Equal(1, probe.updates);
        Assert.Equal(1, probe.keys);
    }

    [Fact]
    public void MonumentsMatchExactIndexOnce()
    {
        // The saved list is comma-led, so index 1 must not match inside "11", and adding 11 again
        // must not repeat it.
        Play.Boot("Country=,11\n");
        Assert.False(MonumentManager.HasCollectedMonument(1));
        MonumentManager.AddMonument(11);
        MonumentManager.AddMonument(1);
        Assert.Equal(",11,1", PlayerPrefs.GetString("Country"));
    }

    [Fact]
    public void RandomCountrySkipsSavedLandmarks()
    {
        Play.Boot();
        // Every index from 0 to 32 is saved except 7, so all five draws must return 7.
        for (int i = 0; i < 33; i++)
        {
            if (i != 7)
            {
                MonumentManager.AddMonument(i);
            }
        }
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(7, CountryManager.GetRandomCountry().index);
        }
    }

    [Fact]
    public void MaxSpeedIsSavedSpeedPlusStepCapped()
    {
        // 1.95 plus one step would pass 2, so the maximum is capped at 2.
        Play.Boot("GameSpeed=1.95");
        Assert.Equal(2f, Scaler().maxSpeed);
    }

    [Fact]
    public void SpeedFollowsProgressSlowMotionAndPause()
    {
        Player p = Play.Boot();
        Play.Safe();
        // After two frames, 50 distance must give a scale of 1.05. Pause gives 0, unpausing
        // restores 1.05, and slow motion halves it to 0.525.
        p.distanceTravelled = 50f;
        Play.Run(2f / 60f);
        Assert.Equal(1.05f, Time.timeScale, 3);
        TimeScaler.TogglePause();
        Play.Run(1f / 60f);
        Assert.Equal(0f, Time.timeScale);
        TimeScaler.TogglePause();
        Play.Run(1f / 60f);
        Assert.Equal(1.05f, Time.timeScale, 3);
        TimeScaler.ActivateSlowmotion(1f);
        Play.Run(1f / 60f);
        Assert.Equal(0.525f, Time.timeScale, 3);
    }

    [Fact]
    public void SavedSpeedStartsNextRunFasterAndResetRestoresOne()
    {
        Play.Boot();
        TimeScaler.SaveSettings();
        // Invariant culture keeps the decimal point, so the prefs text reads back the same in any
        // locale.
        string saved = PlayerPrefs.GetFloat("GameSpeed").ToString(CultureInfo.InvariantCulture);
        Play.Boot("GameSpeed=" + saved);
        Play.Run(1f / 60f);
        Assert.Equal(1.1f, Time.timeScale, 3);
        Assert.Equal(1.2f, Scaler().maxSpeed, 3);
        TimeScaler.ResetSettings();
        saved = PlayerPrefs.GetFloat("GameSpeed").ToString(CultureInfo.InvariantCulture);
        Play.Boot("GameSpeed=" + saved);
        Play.Run(1f / 60f);
        Assert.Equal(1f, Time.timeScale, 3);
    }

    [Fact]
    public void ProportionValuePicksByProportion()
    {
        for (int i = 0; i < 20; i++)
        {
            // Weights of 1 and 0 make each pick certain, so 20 runs check that a zero-weight item
            // is never chosen.
            Assert.Equal("a", new[] { ProportionValue.Create(1.0, "a"), ProportionValue.Create(0.0, "b") }.ChooseByRandom());
            Assert.Equal("b", new[] { ProportionValue.Create(0.0, "a"), ProportionValue.Create(1.0, "b") }.ChooseByRandom());
        }
        // If every weight is zero, there is nothing to pick, and the call must throw.
        Assert.Throws<System.InvalidOperationException>(() => new[] { ProportionValue.Create(0.0, "a") }.ChooseByRandom());
    }

    [Fact]
    public void ChangeStyleSwapsTreeAndRoadPrefabs()
    {
        Play.Boot();
        BiomeManager.ChangeStyle(BiomeStyle.Arctic);
        Assert.Same(Resources.Load("Biomes/Tree-arctic"), PrefabManager.treeObject);
        Assert.Same(Resources.Load("Biomes/Way-arctic"), PrefabManager.roadObject);
        Assert.Same(Resources.Load("Biomes/Way-arctic-curve"), PrefabManager.roadLeftObject);
        Assert.Same(Resources.Load("Biomes/Way-arctic-right"), PrefabManager.roadRightObject);
    }
}
