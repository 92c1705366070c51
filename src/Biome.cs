/*
 * Holds the four prefabs a biome is built from: a tree, a straight road piece and two road curve
 * pieces, all set once by the constructor.
 */
using UnityEngine;

public class Biome
{
	public GameObject treeObject;
	public GameObject roadObject;
	public GameObject roadCurveObject;
	public GameObject roadCurveObjectRight;

	public Biome(GameObject treeObject, GameObject roadObject, GameObject roadCurveObject, GameObject roadCurveObjectRight)
	{
		this.treeObject = treeObject;
		this.roadObject = roadObject;
		this.roadCurveObject = roadCurveObject;
		this.roadCurveObjectRight = roadCurveObjectRight;
	}

}
