/*
 * Keeps one Biome per BiomeStyle, each built from four prefabs loaded from Resources. ChangeStyle
 * copies the chosen Biome's prefabs into PrefabManager's static tree and road slots and records
 * the style in currentStyle. The constructor stores itself as the static instance, so ChangeStyle
 * only works after a BiomeManager has been constructed.
 */
using UnityEngine;
using System.Collections.Generic;

public class BiomeManager
{
	static BiomeManager instance;
	public static BiomeStyle currentStyle;
	Dictionary<BiomeStyle,Biome> biomeLinks = new Dictionary<BiomeStyle, Biome>();


	public BiomeManager(BiomeStyle startStyle = BiomeStyle.Grass)
	{
		instance = this;
		Initialize();
	}

	void Initialize()
	{
		// Grass loads from the Resources root and the other styles from the Biomes folder. A path
		// with no matching asset gives null through the as cast.
		biomeLinks.Add(BiomeStyle.Grass, new Biome(
			Resources.Load("Tree") as GameObject,
			Resources.Load("Way") as GameObject,
			Resources.Load("WayLeft") as GameObject,
			Resources.Load("WayRight") as GameObject));

        biomeLinks.Add(BiomeStyle.Arctic, new Biome(
            Resources.Load("Biomes/Tree-arctic") as GameObject,
            Resources.Load("Biomes/Way-arctic") as GameObject,
            Resources.Load("Biomes/Way-arctic-curve") as GameObject,
            Resources.Load("Biomes/Way-arctic-right") as GameObject));

        biomeLinks.Add(BiomeStyle.Tundra, new Biome(
            Resources.Load("Biomes/Tree-tundra") as GameObject,
            Resources.Load("Biomes/Way-tundra") as GameObject,
            Resources.Load("Biomes/Way-tundra-curve") as GameObject,
            Resources.Load("Biomes/Way-tundra-right") as GameObject));

        biomeLinks.Add(BiomeStyle.SeaSide, new Biome(
            Resources.Load("Biomes/Tree-seaside") as GameObject,
            Resources.Load("Biomes/Way-seaside") as GameObject,
            Resources.Load("Biomes/Way-seaside-curve") as GameObject,
            Resources.Load("Biomes/Way-seaside-right") as GameObject));
           
    }

	public static void ChangeStyle(BiomeStyle newStyle)
	{
		// The dictionary indexer throws for a style with no entry, so the null test below only
		// catches a stored null Biome; in that case neither the prefab slots nor currentStyle
		// change.
		Biome style = instance.biomeLinks[newStyle];
		if (style == null)
			return;
		PrefabManager.treeObject = style.treeObject;
		PrefabManager.roadObject = style.roadObject;
		PrefabManager.roadLeftObject =  style.roadCurveObject;
		PrefabManager.roadRightObject = style.roadCurveObjectRight;
		currentStyle = newStyle;
	}
}
