/*
 * A MonoBehaviour with two protected floats, roadBlockRight and roadBlockLeft, for derived
 * classes.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour
{
    protected float roadBlockRight;
    protected float roadBlockLeft;
}
