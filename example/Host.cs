// The host that plays the Unity player's part: boots the engine stand-in with the project's
// settings, prefabs and scene, runs the player's commands and reports the game's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Printed after any command that is unknown or has a bad argument.
    /// </summary>
    const string Usage = "usage: hold KEY | release KEY | down BtnLeft|BtnRight | up BtnLeft|BtnRight"
        + " | click NAME | tilt X | wait SECONDS";

    /// <summary>
    /// Numbers parse and print with a dot whatever the machine's locale is, so "tilt 0.5" works
    /// everywhere.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>
    /// Starts the player afresh: an empty engine, the project settings, the Resources folder and
    /// the first scene. prefsFile (null: none) holds the saved settings.
    /// </summary>
    public static void Boot(string prefsFile)
    {
        // This clears any objects, scenes, prefabs, layer names and prefs file left by an earlier
        // Boot, so every setting below must come after it.
        Engine.Reset();
        Engine.SetLayerName(8, "Cars");
        Engine.SetLayerName(9, "Ignore cars");
        // Cars and the firetruck are put on layer 8 in World.cs, so nothing on layer 9 collides
        // with them.
        Physics2D.IgnoreLayerCollision(8, 9);
        SystemInfo.supportsGyroscope = true;
        // Zero tilt until a "tilt" command sets the x gravity, which STATE_PlayerGlobal uses to
        // steer while the gyro is enabled.
        Input.gyro.gravity = Vector3.zero;
        if (prefsFile != null)
        {
            // This must come after Engine.Reset, which detaches any prefs file.
            PlayerPrefs.UseFile(prefsFile);
        }
        // Prefabs go in before LoadScene, which builds the scene and runs its Awakes at once.
        RegisterPrefabs();
        Engine.RegisterScene("Scene1", BuildScene);
        // Both names use the same builder, so a load of "LoadMap" rebuilds this same scene.
        Engine.RegisterScene("LoadMap", BuildScene);
        Engine.LoadScene("Scene1");
    }

    /// <summary>
    /// Game time, scene, country and biome, the player's distance, x, road edge, energy, health, score, held item,
    /// helmet, god mode, time scale, then every active Text of the scene as Name=text.
    /// </summary>
    public static string Status()
    {
        StringBuilder sb = new StringBuilder();
        Country country = CountryManager.currentCountry;
        sb.AppendFormat(Inv, "time={0:0.00} scene={1} country={2} biome={3}", Time.time, Engine.SceneName,
            country == null ? "none" : country.Name, BiomeManager.currentStyle);
        Player p = GameInfo.player;
        if (p != null)
        {
            Item item = p.inventory == null ? null : p.inventory.CurrentItem;
            // x and edge are placeholders {7} and {8}, so they print right after distance, e.g. "
            // distance=12.30 x=0.50 edge=1.05 energy=…".
            sb.AppendFormat(Inv, " distance={0:0.00} x={7:0.00} edge={8:0.00} energy={1:0.00} health={2} score={3} item={4} helmet={5} god={6}",
                p.distanceTravelled, p.energy, p.health, GameInfo.score, item == null ? "none" : item.GetType().Name,
                p.hasHelmet ? "yes" : "no", p.bGodMode ? "yes" : "no", p.transform.position.x, p.roadBlockRight);
        }
        else
        {
            sb.AppendFormat(Inv, " player=none score={0}", GameInfo.score);
        }
        sb.AppendFormat(Inv, " timescale={0:0.###}", Time.timeScale);
        // SceneObjects leaves out destroyed objects; inactive ones are skipped here, giving e.g. "
        // | ScoreDisplay=Score: 0".
        foreach (GameObject go in Engine.SceneObjects())
        {
            Text text = go.activeInHierarchy ? go.GetComponent<Text>() : null;
            if (text != null)
            {
                sb.Append(" | ").Append(go.name).Append('=').Append(text.text);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Runs one command line; false once the game has quit.
    /// </summary>
    public static bool Execute(string line)
    {
        // A null separator splits on whitespace, and a count of 2 keeps any spaces inside the
        // argument, as in "click Particle System".
        string[] words = (line ?? "").Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            // A blank line does nothing but still reports whether the game has quit.
            return !Engine.QuitRequested;
        }
        string arg = words.Length > 1 ? words[1].Trim() : "";
        KeyCode key;
        float number;
        switch (words[0].ToLowerInvariant())
        {
            case "hold":
            case "release":
                // TryParse also accepts numbers such as "9999", and IsDefined rejects those that
                // name no KeyCode. Case is ignored, so "space" works.
                if (!Enum.TryParse(arg, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
                {
                    Console.WriteLine("unknown key '" + arg + "'; " + Usage);
                    break;
                }
                // The key stays held across later waits until a matching "release".
                Input.SetKey(key, words[0].ToLowerInvariant() == "hold");
                break;
            case "down":
            case "up":
                GameObject target = arg.Length == 0 ? null : GameObject.Find(arg);
                EventTrigger trigger = target == null ? null : target.GetComponent<EventTrigger>();
                if (trigger == null)
                {
                    Console.WriteLine("no on-screen button '" + arg + "' (BtnLeft, BtnRight); " + Usage);
                }
                else if (words[0].ToLowerInvariant() == "down")
                {
                    // In World.cs these triggers are wired to the player's ActivateMoveLeft/Right,
                    // and the up event to DeactivateMoveLeft/Right.
                    trigger.OnPointerDown();
                }
                else
                {
                    trigger.OnPointerUp();
                }
                break;
            case "click":
                GameObject clicked = arg.Length == 0 ? null : GameObject.Find(arg);
                Button button = clicked == null ? null : clicked.GetComponent<Button>();
                if (button == null)
                {
                    Console.WriteLine("no active button '" + arg + "'; active buttons: " + ActiveButtons());
                    break;
                }
                // The listeners run directly, with no pointer event.
                button.onClick.Invoke();
                break;
            case "tilt":
                if (!float.TryParse(arg, NumberStyles.Float, Inv, out number))
                {
                    Console.WriteLine(Usage);
                    break;
                }
                Input.gyro.gravity = new Vector3(number, 0f, 0f);
                break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, Inv, out number) || number < 0f)
                {
                    Console.WriteLine(Usage);
                    break;
                }
                // For example, 0.5 s gives 30 frames of 1/60 s, while 0.005 s rounds to 0 frames
                // and only prints the status.
                int frames = (int)Math.Round(number * 60.0);
                for (int i = 0; i < frames && !Engine.QuitRequested; i++)
                {
                    Engine.Step(1f / 60f);
                }
                if (Engine.QuitRequested)
                {
                    // No status is printed here; Program prints it after saving the prefs.
                    return false;
                }
                Console.WriteLine(Status());
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
        return !Engine.QuitRequested;
    }

    /// <summary>
    /// Names every active object with a Button, for the "click" error message, or "none".
    /// </summary>
    static string ActiveButtons()
    {
        List<string> names = new List<string>();
        foreach (GameObject go in Engine.SceneObjects())
        {
            if (go.activeInHierarchy && go.GetComponent<Button>() != null)
            {
                names.Add(go.name);
            }
        }
        return names.Count == 0 ? "none" : string.Join(", ", names);
    }
}
