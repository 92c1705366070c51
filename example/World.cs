// The host that plays the Unity player's part: the project's prefabs (its Resources folder) and the
// one scene. Sizes are in units; art and sounds are blank assets named after what they are.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// The position is set after parenting, so x and y are relative to the parent; e.g. Way's child
    /// "Road" sits 1.05 to the right of its piece.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// An object drawn with a sprite named art.
    /// </summary>
    static GameObject Drawn(string name, string art, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<SpriteRenderer>().sprite = Art(art);
        return go;
    }

    /// <summary>
    /// A blank sprite that carries only its name.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Each call adds a further collider, so calling it twice gives an object two boxes, as the
    /// firetruck has.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// An Image with a Button, which "click NAME" in Host finds by name.
    /// </summary>
    static Button Btn(GameObject parent, string name)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// A road piece 1.1 wide and 3 long (a trigger), its right edge (child "Road") and left edge
    /// (child "blockLeft") as solid boxes beside it.
    /// </summary>
    static GameObject Way(string name, bool left, bool right, GameObject parent = null)
    {
        // The art name is the piece's name in lower case, e.g. "WayLeft" gives "wayleft".
        GameObject way = Drawn(name, name.ToLowerInvariant(), parent);
        TESTWay piece = way.AddComponent<TESTWay>();
        piece.left = left;
        piece.right = right;
        Box(way, 1.1f, 3f, true);
        // The piece spans -0.55 to 0.55. The 1-wide box at 1.05 spans 0.55 to 1.55, and the one at
        // -1.05 spans -1.55 to -0.55, so both solid edges sit flush against the piece's sides.
        GameObject road = Obj("Road", way, 1.05f);
        road.tag = "Road";
        Box(road, 1f, 3f);
        GameObject block = Obj("blockLeft", way, -1.05f);
        block.tag = "blockLeft";
        Box(block, 1f, 3f);
        return way;
    }

    /// <summary>
    /// The art drops "Pickup", e.g. "HelmetPickup" gives "helmet", but the prefab is registered
    /// under the full name that PrefabManager loads. The component is returned so the caller can
    /// set its fields, as the monument's sound is set.
    /// </summary>
    static T Pickup<T>(string name, float size) where T : Component, new()
    {
        GameObject go = Drawn(name, name.Replace("Pickup", "").ToLowerInvariant());
        T pickup = go.AddComponent<T>();
        Box(go, size, size);
        go.AddComponent<SelfDestroyingActor>();
        Resources.Register(name, go);
        return pickup;
    }

    /// <summary>
    /// Registered under path but named name, e.g. path "Biomes/Tree-arctic" with name
    /// "Tree-arctic".
    /// </summary>
    static void Scenery(string path, string name)
    {
        GameObject go = Drawn(name, name.ToLowerInvariant());
        go.AddComponent<SelfDestroyingActor>();
        Resources.Register(path, go);
    }

    static void RegisterPrefabs()
    {
        GameObject car = Drawn("Car", "car");
        car.tag = "Car";
        // Layer 8 is "Cars", which Boot sets never to collide with layer 9.
        car.layer = 8;
        car.AddComponent<Car>();
        Box(car, 0.18f, 0.3f);
        car.AddComponent<SelfDestroyingActor>();
        Resources.Register("Car", car);

        // The coin is built by hand because it also needs a sound and a two-frame animation.
        GameObject coin = Drawn("CoinPickup", "coin");
        coin.AddComponent<CoinPickup>().pickupSound = Clip("coin");
        coin.AddComponent<GifConverter>().frames = new Sprite[] { Art("coin-1"), Art("coin-2") };
        Box(coin, 0.1f, 0.1f);
        coin.AddComponent<SelfDestroyingActor>();
        Resources.Register("CoinPickup", coin);

        Pickup<HelmetPickup>("HelmetPickup", 0.12f);
        Pickup<LightningBoltPickup>("LightningBoltPickup", 0.12f);
        Pickup<LuckyStarPickup>("LuckyStarPickup", 0.12f);
        Pickup<StopwatchPickup>("StopwatchPickup", 0.12f);
        Pickup<SodacanPickup>("SodacanPickup", 0.12f);
        Pickup<MonumentPickup>("MonumentPickup", 0.3f).pickupSound = Clip("monument");

        // A drawn, self-destroying "Helmet" is registered apart from the HelmetPickup prefab.
        Scenery("Helmet", "Helmet");
        GameObject ramp = Drawn("Ramp", "ramp");
        ramp.AddComponent<Ramp>();
        // A trigger as wide as a road piece, with no SelfDestroyingActor.
        Box(ramp, 1.1f, 0.5f, true);
        Resources.Register("Ramp", ramp);

        Scenery("Tree", "Tree");
        // Default road set; the left or right flag marks the side variant on its TESTWay.
        Resources.Register("Way", Way("Way", false, false));
        Resources.Register("WayLeft", Way("WayLeft", true, false));
        Resources.Register("WayRight", Way("WayRight", false, true));
        // One tree and three road variants per biome, all under "Biomes/", where "-curve" has the
        // left flag set.
        foreach (string biome in new[] { "arctic", "tundra", "seaside" })
        {
            Scenery("Biomes/Tree-" + biome, "Tree-" + biome);
            Resources.Register("Biomes/Way-" + biome, Way("Way-" + biome, false, false));
            Resources.Register("Biomes/Way-" + biome + "-curve", Way("Way-" + biome + "-curve", true, false));
            Resources.Register("Biomes/Way-" + biome + "-right", Way("Way-" + biome + "-right", false, true));
        }

        // The truck has a solid 0.25 × 0.6 body and a larger 1.1 × 2 trigger around it.
        GameObject truck = Drawn("Firetruck", "firetruck");
        truck.layer = 8;
        truck.AddComponent<Firetruck>().siren = Clip("siren");
        truck.AddComponent<FiretruckController>().flashSprites = new Sprite[] { Art("firetruck-lights-1"), Art("firetruck-lights-2") };
        truck.AddComponent<AudioSource>();
        truck.AddComponent<DestroyAtEnd>();
        Box(truck, 0.25f, 0.6f);
        Box(truck, 1.1f, 2f, true);
        Resources.Register("Firetruck", truck);

        // The labels fill the DeathMenu fields that its static setters write. These are prefabs,
        // so the menu's Awake, and with it those setters, work only once a copy is in the scene.
        GameObject death = Obj("deathCanvas");
        DeathMenu deathMenu = death.AddComponent<DeathMenu>();
        deathMenu.country = Label(death, "Country");
        deathMenu.coins = Label(death, "Coins");
        deathMenu.distance = Label(death, "Distance");
        deathMenu.unlocked = Label(death, "Unlocked");
        Btn(death, "Restart").onClick.AddListener(deathMenu.Restart);
        Btn(death, "Quit").onClick.AddListener(deathMenu.Quit);
        Resources.Register("Menus/deathCanvas", death);

        // Same layout as the death canvas, but with a single Next button.
        GameObject done = Obj("levelCompletedCanvas");
        LevelCompletedMenu doneMenu = done.AddComponent<LevelCompletedMenu>();
        doneMenu.country = Label(done, "Country");
        doneMenu.coins = Label(done, "Coins");
        doneMenu.distance = Label(done, "Distance");
        doneMenu.unlocked = Label(done, "Unlocked");
        Btn(done, "Next").onClick.AddListener(doneMenu.NextLevel);
        Resources.Register("Menus/levelCompletedCanvas", done);

        // Registered as "HudIcons/lightningBolt_hudIcon" and so on, each with a RectTransform and
        // an Image of the same name.
        foreach (string icon in new[] { "lightningBolt_hudIcon", "star_hudIcon", "slowmotion_hudIcon" })
        {
            GameObject go = Obj(icon);
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>().sprite = Art(icon);
            Resources.Register("HudIcons/" + icon, go);
        }
    }

    /// <summary>
    /// The one scene, for both "Scene1" and "LoadMap": objects in the order their Awake must run.
    /// </summary>
    static void BuildScene()
    {
        // LoadScene runs Awake in creation order, and components on one object run in the order
        // they were added, so moving these blocks changes which Awake runs first.
        GameObject energyBar = Obj("EnergyBar");
        EnergyBar bar = energyBar.AddComponent<EnergyBar>();
        bar.midSprite = Art("energybar-mid");
        bar.lowSprite = Art("energybar-low");
        GameObject fill = Drawn("Energybar_Fill_Full", "energybar-full", energyBar);

        GameObject rider = Drawn("Player", "player");
        rider.tag = "Player";
        Player player = rider.AddComponent<Player>();
        player.maxHealth = 100;
        // The player is handed the fill child, not the EnergyBar object.
        player.bar = fill;
        player.deathSound = Clip("death");
        player.skateSound = Clip("skate");
        rider.AddComponent<AudioSource>();
        Box(rider, 0.16f, 0.3f);
        // The helmet and particle children start inactive, so they get no Awake or Update until
        // they are activated.
        Drawn("Helmet", "helmet", rider).SetActive(false);
        Obj("Particle System", rider).SetActive(false);

        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        // z of -10 places the camera in front of the 2D scene, which lies at z 0.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<PlayerFollow>().offset = new Vector3(0f, 1f, 0f);

        Obj("SpawnPoint").AddComponent<SpawnPoint>();
        GameObject controller = Obj("GameController");
        controller.AddComponent<MasterController>();
        controller.AddComponent<TimeScaler>();

        GameObject audio = Obj("Audio");
        audio.AddComponent<AudioSource>();
        AudioManager sounds = audio.AddComponent<AudioManager>();
        sounds.pickupSound = Clip("pickup");
        sounds.starActivate = Clip("star");
        sounds.stopwatchActivate = Clip("stopwatch");
        sounds.sodacanActivate = Clip("sodacan");
        sounds.lightningActivate = Clip("lightning");
        sounds.settingsClick = Clip("settings");
        sounds.buttonClick = Clip("button");

        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().music = Clip("music");

        GameObject level = Obj("Level");
        LoadLevel load = level.AddComponent<LoadLevel>();
        // One start piece per style: default, arctic, tundra and seaside, matching the road sets
        // in RegisterPrefabs.
        load.stockStart.Add(StartPiece(level, "Way"));
        load.snowStart.Add(StartPiece(level, "Way-arctic"));
        load.tundraStart.Add(StartPiece(level, "Way-tundra"));
        load.seasideStart.Add(StartPiece(level, "Way-seaside"));

        // All eight spawners share one object and awake in the order added.
        GameObject spawners = Obj("Spawners");
        spawners.AddComponent<CarSpawner>();
        spawners.AddComponent<CoinSpawner>();
        spawners.AddComponent<HelmetSpawner>();
        spawners.AddComponent<MonumentSpawner>();
        spawners.AddComponent<PickupSpawner>();
        spawners.AddComponent<TreeSpawner>();
        spawners.AddComponent<RampSpawner>();
        spawners.AddComponent<FiretruckSpawner>();

        GameObject canvas = Obj("Canvas");
        MainCanvas main = canvas.AddComponent<MainCanvas>();
        Label(canvas, "ScoreDisplay", "Score: 0");
        Label(canvas, "Progress", "0%").gameObject.AddComponent<ProgressUpdater>();
        Label(canvas, "Country").gameObject.AddComponent<CountryDisplay>();
        GameObject overlay = Obj("Overlay", canvas);
        // Both the overlay and the warning sign start fully transparent (alpha 0).
        overlay.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        overlay.AddComponent<DeathOverlay>();
        GameObject warning = Obj("Warning", canvas);
        Image sign = warning.AddComponent<Image>();
        sign.sprite = Art("warning");
        sign.color = new Color(1f, 1f, 1f, 0f);
        warning.AddComponent<WarningSign>().toggleSprite = Art("warning-blink");
        // These names are the ones Host's "down" and "up" commands accept.
        MoveButton(canvas, "BtnLeft", player.ActivateMoveLeft, player.DeactivateMoveLeft);
        MoveButton(canvas, "BtnRight", player.ActivateMoveRight, player.DeactivateMoveRight);
        Button useItem = Btn(canvas, "UseItem");
        useItem.gameObject.AddComponent<UseItemButton>();
        Btn(canvas, "Pause").onClick.AddListener(main.pausemenu);
        Button test = Btn(canvas, "TestButton");
        // The TestButton component is added and its StopLevel wired as the click listener in one
        // step.
        test.onClick.AddListener(test.gameObject.AddComponent<TestButton>().StopLevel);
    }

    static GameObject StartPiece(GameObject level, string name)
    {
        GameObject piece = Way(name, false, false, level);
        // While inactive, the piece is not Live, so it gets no Awake, Start or Update.
        piece.SetActive(false);
        return piece;
    }

    /// <summary>
    /// An on-screen movement button whose pointer events steer the player.
    /// </summary>
    static void MoveButton(GameObject canvas, string name, Action down, Action up)
    {
        GameObject go = Obj(name, canvas);
        go.AddComponent<Image>().sprite = Art(name.ToLowerInvariant());
        go.AddComponent<MovementButton>().activatedSprite = Art(name.ToLowerInvariant() + "-pressed");
        EventTrigger trigger = go.AddComponent<EventTrigger>();
        // Host's "down" and "up" commands reach these actions through the trigger's OnPointerDown
        // and OnPointerUp.
        trigger.pointerDown = down;
        trigger.pointerUp = up;
    }
}
