/// <summary>
/// The four biome styles; Host prints BiomeManager's current one as "biome".
/// </summary>
public enum BiomeStyle
{
    Grass,
    Arctic,
    Tundra,
    SeaSide
}
