/*
 * Defines one concrete Country per nation. Each class differs only in the arguments its
 * constructor passes to the five-argument base constructor: a display name, a flag prefab, a
 * BiomeStyle and a monument sprite, plus the caller's index, which is passed through unchanged.
 * Every constructor loads its assets with Resources.Load when the object is built, so each new
 * instance repeats the lookup. A missing or mistyped path yields null rather than an exception.
 * Most countries share the European flag prefab; France and the Netherlands load their own.
 */
using UnityEngine;

/// <summary>
/// Tundra biome with the shared European flag. The index is forwarded to the base constructor
/// unchanged.
/// </summary>
public class Austria : Country
{
    public Austria(int index)
        : base("Austria", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Schlossberg"), index)
    {
        
    }
}

/// <summary>
/// Grass biome. Both assets are looked up again each time an instance is built.
/// </summary>
public class Belgium : Country
{
    public Belgium(int index)
        : base("Belgium", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Atomium"), index)
    {

    }
}

/// <summary>
/// Tundra biome with the European flag prefab.
/// </summary>
public class Bulgaria : Country
{   
    public Bulgaria(int index)
        : base("Bulgaria", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Buzludhza Monument"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome. The monument path contains a non-ASCII letter, so the asset name must match it
/// exactly.
/// </summary>
public class Croatia : Country
{
    public Croatia(int index)
        : base("Croatia", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Podgarić Monument"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome with the European flag prefab.
/// </summary>
public class Cyprus : Country
{
    public Cyprus(int index)
        : base("Cyprus", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Choirokoitia"), index)
    {
        
    }
}

/// <summary>
/// Stores "Czech Republic" as Name, which differs from the class name. Tundra biome.
/// </summary>
public class Czech : Country
{
    public Czech(int index)
        : base("Czech Republic", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Multiple Bridges"), index)
    {
        
    }
}


/// <summary>
/// Tundra biome with the European flag prefab.
/// </summary>
public class Denmark : Country
{
    public Denmark(int index)
        : base("Denmark", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Roskilde Jars"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome with the European flag prefab.
/// </summary>
public class Estonia : Country
{
    public Estonia(int index)
        : base("Estonia", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Victory Column"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome with the European flag prefab.
/// </summary>
public class Finland : Country
{
	public Finland(int index)
        : base("Finland", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Roihuvuori"), index)
    {
        
    }
}

/// <summary>
/// One of the two countries with its own flag prefab instead of the European one. Grass biome.
/// </summary>
public class France : Country
{
	public France(int index)
        : base("France", (Resources.Load("CountryFlags/France") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Eiffel Tower"), index)
    {
        
    }
}

/// <summary>
/// Grass biome with the European flag prefab.
/// </summary>
public class Germany : Country
{
	public Germany(int index)
        : base("Germany", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Brandenburger Tor"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome with the European flag prefab.
/// </summary>
public class Greece : Country
{
	public Greece(int index)
        : base("Greece", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Akropolis"), index)
    {
        
    }
}

/// <summary>
/// Tundra biome with the European flag prefab.
/// </summary>
public class Hungary : Country
{
	public Hungary(int index)
        : base("Hungary", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Heroes Square"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome. The monument path contains an accented letter, which the asset name must match.
/// </summary>
public class Iceland : Country
{
	public Iceland(int index)
        : base("Iceland", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Hallgrímskirkja"), index)
    {
        
    }
}

/// <summary>
/// Grass biome with the European flag prefab.
/// </summary>
public class Ireland : Country
{
	public Ireland(int index)
        : base("Ireland", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Wellington Monument"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome with the European flag prefab.
/// </summary>
public class Italy : Country
{
	public Italy(int index)
        : base("Italy", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Tower of Pisa"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome with the European flag prefab.
/// </summary>
public class Latvia : Country
{
	public Latvia(int index)
        : base("Latvia", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Freedom Monument"), index)
    {
        
    }
}

/// <summary>
/// Tundra biome with the European flag prefab.
/// </summary>
public class Liechtenstein : Country
{
	public Liechtenstein(int index)
        : base("Liechtenstein", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/The Russian Monument"), index)
    {
        
    }
}

/// <summary>
/// Tundra biome with the European flag prefab.
/// </summary>
public class Lithuania : Country
{
	public Lithuania(int index)
        : base("Lithuania", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Vilnius Gediminas Tower"), index)
    {
        
    }
}

/// <summary>
/// Grass biome. The monument path contains an umlaut, which the asset name must match.
/// </summary>
public class Luxembourg : Country
{
	public Luxembourg(int index)
        : base("Luxembourg", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Fort Thüngen"), index)
    {
        
    }
}

/// <summary>
/// Grass biome with the European flag prefab.
/// </summary>
public class Macedonia : Country
{
	public Macedonia(int index)
        : base("Macedonia", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Millenium Cross"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome with the European flag prefab.
/// </summary>
public class Malta : Country
{
	public Malta(int index)
        : base("Malta", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Siege bell"), index)
    {
        
    }
}
/// <summary>
/// Loads its own flag prefab rather than the European one. Grass biome.
/// </summary>
public class Netherlands : Country
{
	public Netherlands(int index)
		: base("Netherlands", (Resources.Load("CountryFlags/Netherlands") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Windmill"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome with the European flag prefab.
/// </summary>
public class Norway : Country
{
	public Norway(int index)
        : base("Norway", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Stavanger Sword"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome with the European flag prefab.
/// </summary>
public class Poland : Country
{
    public Poland(int index)
        : base("Poland", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Palace of Culture and Science"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome with the European flag prefab.
/// </summary>
public class Portugal : Country
{
	public Portugal(int index)
		: base("Portugal", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Rua Augusta"), index)
    {
        
    }
}

/// <summary>
/// Tundra biome with the European flag prefab.
/// </summary>
public class Romania : Country
{
	public Romania(int index)
        : base("Romania", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Arcul de Triomphe"), index)
    {
        
    }
}

/// <summary>
/// Tundra biome with the European flag prefab.
/// </summary>
public class Slovakia : Country
{
	public Slovakia(int index)
        : base("Slovakia", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Tundra, Resources.Load<Sprite>("Monuments/Predjama Castle"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome with the European flag prefab.
/// </summary>
public class Spain : Country
{
	public Spain(int index)
		: base("Spain", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Aqueduct of Segovia"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome. The monument path contains a non-ASCII letter, which the asset name must match.
/// </summary>
public class Sweden : Country
{
	public Sweden(int index)
        : base("Sweden", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Kaknästornet"), index)
    {
        
    }
}

/// <summary>
/// Arctic biome with the European flag prefab.
/// </summary>
public class Switzerland : Country
{
	public Switzerland(int index)
        : base("Switzerland", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Arctic, Resources.Load<Sprite>("Monuments/Broken Chair"), index)
    {
        
    }
}

/// <summary>
/// SeaSide biome with the European flag prefab.
/// </summary>
public class Turkey : Country
{
	public Turkey(int index)
        : base("Turkey", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.SeaSide, Resources.Load<Sprite>("Monuments/Anitkabir Mausoleum"), index)
    {
        
    }
}

/// <summary>
/// Stores "United Kingdom" as Name, not the class name. Grass biome.
/// </summary>
public class UK : Country
{
	public UK(int index)
        : base("United Kingdom", (Resources.Load("CountryFlags/European") as GameObject), BiomeStyle.Grass, Resources.Load<Sprite>("Monuments/Tower Bridge"), index)
    {
        
    }
}
