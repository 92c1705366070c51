/*
 * Makes the camera trail the player smoothly. It stores a target transform set through a static
 * entry point and, each frame, damps its position toward the target plus an offset while keeping
 * the camera's original z.
 */
using UnityEngine;

public class PlayerFollow : MonoBehaviour
{
    private static PlayerFollow instance;
    public Transform target;
    public Vector3 offset;
    private Vector3 velocity = Vector3.zero;
    public float moveTime = 0.18f;

    private Vector3 destination = Vector3.zero;
    private Vector3 startPos = Vector3.zero;

    public PlayerFollow() { }

    private void Awake()
    {
        // SetTarget writes to this static instance, so it works only after a PlayerFollow has run
        // Awake. If there are several, the last one to wake gets the target.
        instance = this;
        startPos = transform.position;
    }

    private void Update()
    {
        if (target == null)
        {
            return;
        }

        // The z comes from the starting position, so the camera keeps its depth whatever the
        // target's z is.
        destination = new Vector3(target.position.x, target.position.y, startPos.z);
        destination += offset;

        // The velocity is carried between frames by ref, which keeps the damping smooth. moveTime
        // of 0.18 is roughly how long the camera takes to catch up.
        transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, moveTime);
    }

    public static void SetTarget(Transform target)
    {
        instance.target = target;
    }
}
