/*
 * Each frame while a run is in progress, moves the player along its own up axis by speed ×
 * deltaTime, adds that to distanceTravelled and drains one energy unit per second of game time. It
 * then steers along the right axis from the held-button flags and from the gyroscope's x gravity.
 * Each OnKeyDown call steers by one frame's step or uses the held item. OnStateEnter must run
 * before Update or OnKeyDown, since it stores the Player they read.
 */
using UnityEngine;

/// <summary>
/// The player's default state: rides forward, drains energy and steers while the run is in
/// progress.
/// </summary>
public class STATE_PlayerGlobal : State
{
    public bool moveLeft;
    public bool moveRight;

    private Player player;

    public override void OnStateEnter(object owner)
    {
        base.OnStateEnter(owner);
        player = (Player)owner;
    }

    public override void Update()
    {
        if (!GameInfo.bGameInProgress)
        {
            return;
        }

        player.RayTimer();

        // For example, a speed of 3 at 1/60 s per frame gives a step of 0.05 units.
        float distance = player.speed * Time.deltaTime;
        player.transform.position += player.transform.up * distance;
        player.distanceTravelled += distance;
        player.energy -= Time.deltaTime;

        if (moveLeft)
        {
            // With both flags set, the two steers cancel out.
            Steer(-player.dodgeSpeed);
        }

        if (moveRight)
        {
            Steer(player.dodgeSpeed);
        }

        if (Input.gyro.enabled)
        {
            Steer(Input.gyro.gravity.x * player.dodgeSpeedPhone);
        }
    }

    public override void OnKeyDown(KeyCode key)
    {
        if (!GameInfo.bGameInProgress)
        {
            return;
        }

        switch (key)
        {
            case KeyCode.A:
            case KeyCode.LeftArrow:
                Steer(-player.dodgeSpeed);
                break;
            case KeyCode.D:
            case KeyCode.RightArrow:
                Steer(player.dodgeSpeed);
                break;
            case KeyCode.E:
            case KeyCode.Space:
                player.inventory.UseItem();
                break;
        }
    }

    private void Steer(float sideSpeed)
    {
        player.transform.position += player.transform.right * sideSpeed * Time.deltaTime;
    }
}
