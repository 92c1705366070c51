/*
 * Constructing a PrefabManager loads every prefab from Resources under the names World.cs
 * registers. It also makes that object the one the static spawn methods read, so one must be
 * constructed before those methods are used, and a later one replaces the earlier. The four tree
 * and road prefabs are public static fields instead, so outside code can swap them and SpawnTree
 * and the road spawns use whatever is set. Every spawn clones its prefab at the given position
 * with no rotation.
 */
using UnityEngine;

/// <summary>
/// Loads the prefabs from Resources; BiomeManager swaps the tree and road prefabs.
/// </summary>
public class PrefabManager
{
    static PrefabManager instance;

    public static GameObject treeObject;
    public static GameObject roadObject;
    public static GameObject roadLeftObject;
    public static GameObject roadRightObject;

    GameObject carObject;
    GameObject coinObject;
    GameObject helmetObject;
    GameObject monumentObject;
    GameObject rampObject;
    GameObject lightningBoltObject;
    GameObject luckyStarObject;
    GameObject stopwatchObject;
    GameObject sodacanObject;

    public PrefabManager()
    {
        instance = this;
        Initialize();
    }

    void Initialize()
    {
        // "as GameObject" gives null for a name that is not registered or holds something else,
        // and that null is what the matching spawn method would later pass to Instantiate.
        treeObject = Resources.Load("Tree") as GameObject;
        roadObject = Resources.Load("Way") as GameObject;
        roadLeftObject = Resources.Load("WayLeft") as GameObject;
        roadRightObject = Resources.Load("WayRight") as GameObject;

        carObject = Resources.Load("Car") as GameObject;
        coinObject = Resources.Load("CoinPickup") as GameObject;
        helmetObject = Resources.Load("HelmetPickup") as GameObject;
        monumentObject = Resources.Load("MonumentPickup") as GameObject;
        rampObject = Resources.Load("Ramp") as GameObject;
        lightningBoltObject = Resources.Load("LightningBoltPickup") as GameObject;
        luckyStarObject = Resources.Load("LuckyStarPickup") as GameObject;
        stopwatchObject = Resources.Load("StopwatchPickup") as GameObject;
        sodacanObject = Resources.Load("SodacanPickup") as GameObject;
    }

    static GameObject Spawn(GameObject prefab, Vector3 position)
    {
        return GameObject.Instantiate(prefab, position, Quaternion.identity);
    }

    public static void SpawnCar(Vector3 position)
    {
        Spawn(instance.carObject, position);
    }

    public static void SpawnCoin(Vector3 position)
    {
        Spawn(instance.coinObject, position);
    }

    public static void SpawnHelmet(Vector3 position)
    {
        Spawn(instance.helmetObject, position);
    }

    public static GameObject SpawnMonument(Vector3 position)
    {
        // This is the only spawn method that hands the clone back to its caller.
        return Spawn(instance.monumentObject, position);
    }

    public static void SpawnRamp(Vector3 position)
    {
        Spawn(instance.rampObject, position);
    }

    /// <summary>
    /// Each of the four power-ups is picked with a chance of 0.25.
    /// </summary>
    public static void SpawnPowerup(Vector3 position)
    {
        GameObject powerup = new[]
        {
            ProportionValue.Create(0.25, instance.lightningBoltObject),
            ProportionValue.Create(0.25, instance.luckyStarObject),
            ProportionValue.Create(0.25, instance.stopwatchObject),
            ProportionValue.Create(0.25, instance.sodacanObject)
        }.ChooseByRandom();

        Spawn(powerup, position);
    }

    public static void SpawnRoad(Vector3 position)
    {
        // The road and tree spawns read only static fields and never touch instance, unlike the
        // others.
        Spawn(roadObject, position);
    }

    public static void SpawnRoadLeft(Vector3 position)
    {
        Spawn(roadLeftObject, position);
    }

    public static void SpawnRoadRight(Vector3 position)
    {
        Spawn(roadRightObject, position);
    }

    public static void SpawnTree(Vector3 position)
    {
        Spawn(treeObject, position);
    }
}
