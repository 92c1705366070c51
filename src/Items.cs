/*
 * Defines three inventory items, each with a HUD icon loaded from Resources. On activation, each
 * one runs the base behaviour, plays its sound and applies its effect: a full energy refill, 5
 * seconds of god mode, or 3.5 seconds of slow motion.
 */
using UnityEngine;

public class LightningBolt : Item
{
    public LightningBolt() : base(Resources.Load("HudIcons/lightningBolt_hudIcon") as GameObject) { }

    public override void OnActivate()
    {
        base.OnActivate();
        AudioManager.PlaySound(AudioManager.instance.lightningActivate);
        // 24 is the cap that Player clamps energy to, so this is a full refill.
        GameInfo.player.energy = 24f;
    }
}

public class LuckyStar : Item
{
    const float godModeDuration = 5f;

    public LuckyStar() : base(Resources.Load("HudIcons/star_hudIcon") as GameObject) { }

    public override void OnActivate()
    {
        base.OnActivate();
        AudioManager.PlaySound(AudioManager.instance.starActivate);
        // This calls ActivateGodmode, which sets the remaining time to 5 seconds rather than
        // adding to it. A star used with 1 second left therefore leaves 5 seconds, not 6.
        owner.ActivateGodmode(godModeDuration);
    }
}

public class Stopwatch : Item
{
    const float stopwatchDuration = 3.5f;

    public Stopwatch() : base(Resources.Load("HudIcons/slowmotion_hudIcon") as GameObject) { }

    public override void OnActivate()
    {
        base.OnActivate();
        AudioManager.PlaySound(AudioManager.instance.stopwatchActivate);
        // Slow motion itself is handled by TimeScaler through Player.ActivateStopwatch.
        owner.ActivateStopwatch(stopwatchDuration);
    }
}
