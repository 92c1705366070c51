/*
 * Small helpers for GameObject, float and SpriteRenderer that wrap component lookup, random jitter
 * and alpha changes.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ExtensionMethods 
{
	public static bool IsA<T>(this GameObject other)
	{
		return other.GetComponent<T>() != null;
	}

	/// <summary>
	/// Example: 5f.Around(1f) returns a value from 4 to 6.
	/// </summary>
	public static float Around(this float other, float radius)
	{
		return other + Random.Range(-radius, radius);
	}

    public static void SetAlpha(this SpriteRenderer other, float alphaLevel)
    {
        // Color is a struct, so a new one is built that keeps r, g and b and replaces only alpha.
        other.color = new Color(other.color.r, other.color.g, other.color.b, alphaLevel);
    }

    public static SpriteRenderer GetRenderer(this GameObject other)
    {
        return other.GetComponent<SpriteRenderer>();
    }
}
