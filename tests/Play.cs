// Loads the example's scene as the start command does, and drives its frames and inputs.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static StringWriter Output;

    public static Player Player { get { return GameInfo.player; } }

    /// <summary>
    /// A fresh start of the program with prefs as the saved settings file (null: none), one frame run.
    /// </summary>
    public static Player Boot(string prefs = null)
    {
        // A new process starts with these statics at their initial values.
        GameInfo.stateMachines.Clear();
        GameInfo.levelProgress = 0;
        GameInfo.bFireTruckActive = false;
        UnityEngine.Random.InitState(1);
        string file = null;
        if (prefs != null)
        {
            file = Path.Combine(Path.GetTempPath(), "play-prefs.txt");
            File.WriteAllText(file, prefs);
        }
        Output = new StringWriter();
        Console.SetOut(Output);
        Host.Boot(file);
        Run(1f / 60f);
        return Player;
    }

    public static void Run(float seconds, Action eachFrame = null)
    {
        for (int i = 0; i < Math.Round(seconds * 60f); i++)
        {
            if (eachFrame != null)
                eachFrame();
            Engine.Step(1f / 60f);
        }
    }

    /// <summary>
    /// Runs frames until done holds, at most maxSeconds; true if it came.
    /// </summary>
    public static bool RunUntil(Func<bool> done, float maxSeconds, Action eachFrame = null)
    {
        for (int i = 0; i < maxSeconds * 60f && !done(); i++)
            Run(1f / 60f, eachFrame);
        return done();
    }

    /// <summary>
    /// Keeps the rider alive without touching what is tested: no new cars, energy topped up.
    /// </summary>
    public static void Safe()
    {
        CarSpawner.DisableSpawner();
        Player.energy = 24f;
    }

    /// <summary>
    /// A copy of the Resources prefab dy ahead of the rider, in its path.
    /// </summary>
    public static GameObject Ahead(string prefab, float dy = 0.3f)
    {
        Vector3 at = Player.transform.position + new Vector3(0f, dy, 0f);
        return UnityEngine.Object.Instantiate(Resources.Load(prefab) as GameObject, at, Quaternion.identity);
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    public static void Click(string name)
    {
        Find(name).GetComponent<Button>().onClick.Invoke();
    }
}
