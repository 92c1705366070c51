/*
 * Abstract base holding a country's display name, flag prefab, biome style, optional monument
 * sprite and index. The constructors only copy their arguments into public fields.
 */
using UnityEngine;

public abstract class Country
{

	public string Name;
	public GameObject CountryFlag;
	public BiomeStyle biomeStyle;
	public Sprite monumentSprite;
	public int index;
	/// <summary>
	/// Leaves monumentSprite null, unlike the overload below, which also takes a sprite.
	/// </summary>
	public Country( string name, GameObject countryFlag, BiomeStyle biomeStyle, int index)
	{
		this.Name = name;
		this.CountryFlag = countryFlag;
		this.biomeStyle = biomeStyle;
		this.index = index;
	}

	public Country( string name, GameObject countryFlag, BiomeStyle biomeStyle, Sprite monumentSprite, int index)
	{
		this.Name = name;
		this.CountryFlag = countryFlag;
		this.biomeStyle = biomeStyle;
		this.monumentSprite = monumentSprite;
		this.index = index;
	}
}
